/*
 * Moves the title camera parent along a slow loop built from the sine and cosine of time, about 63
 * seconds per cycle (2π / 0.1).
 */
using UnityEngine;

public class cs_TitleCamMove : MonoBehaviour {

    public GameObject obj_CamParent;
    public GameObject obj_Cam;

    void FixedUpdate () {
        float sin = Mathf.Sin(Time.time * 0.1f);
        float cos = Mathf.Cos(Time.time * 0.1f);

        obj_CamParent.transform.position = new Vector3(sin * 10, sin * 5, cos * 40);
	}
}
