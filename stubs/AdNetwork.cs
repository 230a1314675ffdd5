// A plain stand-in for the ad service, which is not rebuilt here: it prints which ad would show.
using UnityEngine;

public class AdNetwork
{
	static public void showChartboost(string location)
	{
		Debug.Log("ad " + location);
	}
}
