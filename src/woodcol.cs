using UnityEngine;
using System.Collections;

public class woodcol : MonoBehaviour {
    private Camera cam;
    bool b;
    void Start()
    {
        cam = GameObject.FindWithTag("MainCamera").camera;
        b = false;
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Touching ground fails the level after half a second.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.collider.tag == "ground")
        {
            StartCoroutine("anim");
        }
    }

	IEnumerator anim()
	{
		yield return new WaitForSeconds(0.5F);
		Time.timeScale = 0;
		Debug.Log ("level failed");
		cam.GetComponent<GameDialogs>().Dia_Failed();
        // The ad shows only once, even if several ground hits start anim.
        if (!b)
        {
            AdNetwork.showChartboost("Default");
            b = true;
        }
	}
}
