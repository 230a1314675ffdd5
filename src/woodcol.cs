using UnityEngine;
using System.Collections;

public class woodcol : MonoBehaviour {
    private Camera cam;
    bool adshown;
    void Start()
    {
        cam = GameObject.FindWithTag("MainCamera").camera;
        adshown = false;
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
            StartCoroutine("levelfailed");
        }
    }

	IEnumerator levelfailed()
	{
		yield return new WaitForSeconds(0.5F);
		Time.timeScale = 0;
		Debug.Log ("level failed");
		cam.GetComponent<GameDialogs>().Dia_Failed();
        // The ad shows only once, even if several ground hits start levelfailed.
        if (!adshown)
        {
            AdNetwork.showChartboost("Default");
            adshown = true;
        }
	}
}
