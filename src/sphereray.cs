using UnityEngine;
using System.Collections;

/// <summary>
/// On the projectile: flags the tank it hits for playsript and stops on any hit.
/// </summary>
public class sphereray : MonoBehaviour {
	static public int enemy1;
	static public int enemy2;
	static public int enemy3;
	static public int countertank4;
	static public bool chunksstop;

	void Start()
	{
		chunksstop = false;
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.collider.tag == "enemy1" && enemy1 == 0)
		{
			enemy1 = 1;
		}
		if (col.collider.tag == "enemy2" && enemy2 == 0)
		{
			enemy2 = 1;
		}
		if (col.collider.tag == "enemy3" && enemy3 == 0)
		{
			enemy3 = 1;
		}
		if (col.collider.tag == "tank4" && countertank4 % 2 == 0)
		{
			countertank4++;
		}
		chunksstop = true;
	}
}
