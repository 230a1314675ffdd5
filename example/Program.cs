// The start: the Unity editor's part (a level's scene) and the player's (taps, frames).
using UnityEngine;

public static class Program
{
	static GameObject target;
	static GameObject wood;

	/// <summary>
	/// Sets the level, then builds the camera with both end dialogs hidden, the player with its
	/// parts, the projectile prefab and the wood. Run needs this first, since it moves the wood set
	/// here.
	/// </summary>
	public static playsript Build(int level)
	{
		Application.loadedLevel = level;
		// A sphere of radius 1000 centred 1000 below the origin, so its top is at height 0.
		Body("ground", new Vector3(0, -1000, 0), 1000);
		GameObject cam = new GameObject { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		GameDialogs dialogs = cam.AddComponent<GameDialogs>();
		dialogs.successPanel = Inactive();
		dialogs.failedPanel = Inactive();

		GameObject unit = Body("Player", new Vector3(0, 2, 0), 0.5f);
		unit.AddComponent<AudioSource>();
		playsript play = unit.AddComponent<playsript>();
		unit.AddComponent<TimeController>();
		play.count = unit.AddComponent<TextMesh>();
		GameObject mouth = play.dragonMouthPosition = new GameObject();
		mouth.transform.position = new Vector3(0, 3, 1);
		mouth.transform.parent = unit.transform;
		// At height 1000 it overlaps nothing, so its sphereray gets no collision.
		play.fire = Body("Untagged", new Vector3(0, 1000, 0), 0.25f); // the prefab, out of play
		play.fire.AddComponent<sphereray>();
		play.hitsound = new AudioClip { name = "hitsound" };
		play.blast = new AudioClip { name = "blast" };
		play.tank2fire = Inactive();
		play.tank3fire = Inactive();
		play.tank4fire = Inactive();
		// Its centre is 1003 from the ground's, more than the 1000.5 the two radii add up to, so
		// nothing touches it until Run drops it.
		wood = Body("Untagged", new Vector3(5, 3, 0), 0.5f);
		wood.AddComponent<woodcol>();
		return play;
	}

	// Puts the target on the line of fire ("fall" drops the wood), taps and runs frames.
	public static void Run(float seconds, string target = null)
	{
		if (target == "fall")
		{
			// Now 1000 from the ground's centre, which is under 1000.5, so the next frame reports
			// a collision to the wood's scripts.
			wood.transform.position = new Vector3(5, 0, 0);
		}
		else if (target != null)
		{
			// The old target leaves the scene at the end of the next frame. On the first call the
			// field is null, and Destroy does nothing.
			Object.Destroy(Program.target, 0);
			// Ten units straight ahead of the player and at its height.
			Program.target = Body(target, new Vector3(0, 2, 10), 1);
		}
		// Every named target brings a tap, "fall" included, and the tap lasts one frame.
		Input.tapped = target != null;
		// Rounds up: 2 seconds give 64 frames and 0.4 seconds give 13.
		for (int i = 0; i < seconds / PlayerLoop.step; i++)
		{
			PlayerLoop.Frame();
		}
	}

	static GameObject Body(string tag, Vector3 position, float radius)
	{
		GameObject g = new GameObject { tag = tag };
		g.transform.position = position;
		g.AddComponent<Collider>().radius = radius;
		return g;
	}

	static GameObject Inactive()
	{
		GameObject g = new GameObject();
		g.SetActive(false);
		return g;
	}

	static void Main(string[] args)
	{
		// The first argument is the level, and each further one is a target that runs for 2
		// seconds. After them, 3.5 more seconds pass with no tap.
		playsript play = Build(int.Parse(args[0]));
		for (int i = 1; i < args.Length; i++)
		{
			Run(2, args[i]);
		}
		Run(3.5f);
		GameDialogs dialogs = GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>();
		System.Console.WriteLine("count " + play.count.text + ", dialog "
			+ (dialogs.successPanel.activeSelf ? "success" : dialogs.failedPanel.activeSelf ? "failed" : "none"));
	}
}
