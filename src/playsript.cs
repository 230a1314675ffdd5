/*
 * Runs the player's shooting and level progress each frame. Update turns one-shot flags and odd
 * counter values set in sphereray into blasts and counts. It starts levelcomplete once the loaded
 * level index reaches its target count. It also raycasts forward; when the ray hits something not
 * tagged ground or extra while TimeController.tankfire is set and the cooldown has passed, it
 * spawns a projectile at dragonMouthPosition. That projectile moves toward the hit point each
 * frame until sphereray.chunksstop or firetimeout ends the flight.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class playsript : MonoBehaviour {
    public TextMesh count;
    public GameObject fire;
    public GameObject clone;
	public GameObject dragonMouthPosition;
    public GameObject touch;
    /// <summary>
    /// Earliest Time.time for the next shot; it starts at 0, so the first valid hit fires at once.
    /// </summary>
    private float nextfire;
    public float firerate = 1f;
    public float speed = 1f;
    public float speed2 = 1f;
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject enemy5;
    public GameObject fireenemy;
    public GameObject arrow;
    public GameObject helianimation;
    public GameObject tank2fire;
    public GameObject tank3fire;
    public GameObject tank4fire;
    public AudioClip hitsound;
    public AudioClip blast;
    private bool check2;
    private bool flying;
    private RaycastHit hit;
    private RaycastHit lefthit;
    private RaycastHit ritehit;
    private RaycastHit backhit;
    private Ray ray;
    public Vector3 frontoffSets;
    public Vector3 leftoffSets;
    public Vector3 riteoffSets;
    public Vector3 backoffSets;
    private float step;
    private Vector3 targetPosition;
    Vector3 firemove;
    /// <summary>
    /// Static, so it is shared by all instances and survives scene loads until Start resets it; it
    /// counts enemies marked by sphereray.enemy1 to enemy3.
    /// </summary>
    static public int enemycounter;
    GameObject lifegreen1;
    GameObject lifegreen2;
    GameObject lifegreen3;
    GameObject lifered;
    GameObject round;

    void Start()
    {
        flying = false;
        count.text = "0";
        check2 = false;
        counter = 0;
        enemycounter = 0;
    }
	/// <summary>
	/// Counts blasts taken from the odd values of sphereray.countertank4; it is static and reset in
	/// Start.
	/// </summary>
	static int counter=0;

    // Update is called once per frame
    void Update()
    {


		// Only these levels show the live enemycounter on the TextMesh.
		if (Application.loadedLevel == 8 || Application.loadedLevel == 12 || Application.loadedLevel == 16) {
			count.text = enemycounter.ToString ();
		}

		// Level 4 needs one enemy. Levels 5 to 7 and 9 to 11 compare counter with the level index
		// minus 2, so level 9 needs 7. These checks are not latched, so each frame the condition
		// holds starts another levelcomplete.
		if ((enemycounter == 1)&&(Application.loadedLevel == 4))
        {
            StartCoroutine("levelcomplete");
            count.text = enemycounter.ToString();
        }

		if ((counter == 3)&&(Application.loadedLevel == 5))
        {
            StartCoroutine("levelcomplete");
        }
		if ((counter == 4)&&(Application.loadedLevel == 6))
        {
            StartCoroutine("levelcomplete");
        }
		if ((counter == 5)&&(Application.loadedLevel == 7))
        {
            StartCoroutine("levelcomplete");
        }
		if ((enemycounter == 2)&&(Application.loadedLevel == 8))
        {
            StartCoroutine("levelcomplete");
        }
		if ((counter == 7)&&(Application.loadedLevel == 9))
        {
            StartCoroutine("levelcomplete");
        }
		if ((counter == 8)&&(Application.loadedLevel == 10))
        {
            StartCoroutine("levelcomplete");
        }
		if ((counter == 9)&&(Application.loadedLevel == 11))
        {
            StartCoroutine("levelcomplete");
        }
		if ((enemycounter == 3)&&(Application.loadedLevel == 12))
        {
            StartCoroutine("levelcomplete");
        }

		if ((enemycounter == 3)&&(Application.loadedLevel == 16))
		{
			StartCoroutine("levelcomplete");
		}

		// The value 1 is used as a one-shot flag; raising it to 2 keeps this block from running on
		// later frames, so each enemy is counted once.
		if (sphereray.enemy1 == 1)
		{
			sphereray.enemy1++;
			tank2fire.SetActive(true);
			audio.clip = blast;
			audio.PlayOneShot(blast);
			enemycounter++;
			print("enemycounter  " + enemycounter);
		}
		if (sphereray.enemy2 == 1)
		{
			sphereray.enemy2++;
			tank3fire.SetActive(true);
			audio.clip = blast;
			audio.PlayOneShot(blast);
			enemycounter++;
			print("enemycounter  " + enemycounter);
		}
		if (sphereray.enemy3 == 1)
		{
			sphereray.enemy3++;
			tank4fire.SetActive(true);
			audio.clip = blast;
			audio.PlayOneShot(blast);
			enemycounter++;
			print("enemycounter  " + enemycounter);
		}

		// Each odd value from 1 to 19 plays one blast, counts one in counter and steps to the next
		// even value; values past 19 play nothing.
		if (sphereray.countertank4 == 1) {
			sphereray.countertank4++;
			counter++;
			audio.clip = blast;
			audio.PlayOneShot(blast);
		}

		if (sphereray.countertank4 == 3) {
			sphereray.countertank4++;
			counter++;
			audio.clip = blast;
			audio.PlayOneShot(blast);
		}
		if (sphereray.countertank4 == 5) {
			sphereray.countertank4++;
			counter++;
			audio.clip = blast;
			audio.PlayOneShot(blast);
		}
		if (sphereray.countertank4 == 7) {
			sphereray.countertank4++;
			counter++;
			audio.clip = blast;
			audio.PlayOneShot(blast);
		}
		if (sphereray.countertank4 == 9) {
			sphereray.countertank4++;
			counter++;
			audio.clip = blast;
			audio.PlayOneShot(blast);
		}
		if (sphereray.countertank4 == 11) {
			sphereray.countertank4++;
			counter++;
			audio.clip = blast;
			audio.PlayOneShot(blast);
		}
		if (sphereray.countertank4 == 13) {
			sphereray.countertank4++;
			counter++;
			audio.clip = blast;
			audio.PlayOneShot(blast);
		}
		if (sphereray.countertank4 == 15) {
			sphereray.countertank4++;
			counter++;
			audio.clip = blast;
			audio.PlayOneShot(blast);
		}
		if (sphereray.countertank4 == 17) {
			sphereray.countertank4++;
			counter++;
			audio.clip = blast;
			audio.PlayOneShot(blast);
		}
		if (sphereray.countertank4 == 19) {
			sphereray.countertank4++;
			counter++;
			audio.clip = blast;
			audio.PlayOneShot(blast);
		}

		if (sphereray.chunksstop) {
			
			// A delay of 0 removes the projectile at the end of this frame, and clearing flying
			// stops the movement below.
			Destroy (clone, 0f);
			flying = false;
		}

        // step is per frame, not scaled by time, so projectile speed follows the frame rate. Each
        // frame here starts another firetimeout.
        if (flying)
        {
			// Clearing tankfire makes the raycast condition below fail, so no new shot starts
			// mid-flight.
			TimeController.tankfire = false;
            step = speed2;
            clone.transform.position = Vector3.MoveTowards(clone.transform.position, firemove, step);
            StartCoroutine("firetimeout");

        }

		Vector3 forward = transform.TransformDirection(Vector3.forward * 10000);
		Debug.DrawRay(transform.position + frontoffSets, forward, Color.red);

		// The raycast runs first and fills hit, and the tag checks read that result; shots only
		// start on colliders not tagged ground or extra.
		if (Physics.Raycast(transform.position + frontoffSets, forward,out hit,100000f)&&(TimeController.tankfire)&&(hit.collider.tag != "ground")&&(hit.collider.tag != "extra"))
		{

			if (Time.time > nextfire)
            {
                touch = hit.collider.gameObject;
                firemove = hit.point;
                // With firerate 1, a shot at 4.2 s blocks further shots until Time.time passes 5.2
                // s.
                nextfire = Time.time + firerate;
                clone = Instantiate(fire, dragonMouthPosition.transform.position, transform.rotation) as GameObject;
                audio.clip = hitsound;
                audio.PlayOneShot(hitsound);
				// Keeps the projectile from colliding with the root object that fires it.
				Physics.IgnoreCollision(clone.collider,dragonMouthPosition.transform.root.collider);
				// Stops every firetimeout started by name for the last flight, so none of them can
				// end the new flight or destroy the new clone early.
				StopCoroutine("firetimeout");
				flying = true;
			}
		}			
	}

    /// <summary>
    /// Clears tankfire, and after 5 seconds of scaled time ends the flight and destroys the current
    /// clone one second later; the first instance started for a flight decides when it ends.
    /// </summary>
    IEnumerator firetimeout()
    {
		TimeController.tankfire = false;
        yield return new WaitForSeconds(5);
        flying = false;
        Destroy(clone, 1);
    }

    /// <summary>
    /// Waits 3 seconds of scaled time, shows the success dialog on the MainCamera's GameDialogs,
    /// then sets timeScale to 0. That pause also freezes the WaitForSeconds of any later
    /// levelcomplete still waiting.
    /// </summary>
    IEnumerator levelcomplete()
    {
        yield return new WaitForSeconds(3);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Success();
        Time.timeScale = 0;
    }
}
