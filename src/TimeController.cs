using UnityEngine;
using System.Collections;

/// <summary>
/// Lets playsript fire on the player's tap.
/// </summary>
public class TimeController : MonoBehaviour {
	static public bool tankfire;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			tankfire = true;
		}
	}
}
