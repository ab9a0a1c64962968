/*
 * Bobs a UI element by adding half the sine of time to its y position every physics step, so the
 * offsets pile up into a wave instead of setting a fixed height.
 */
using UnityEngine;

public class cs_sinMove : MonoBehaviour {

    RectTransform rt_this;

	// Use this for initialization
	void Start () {
        rt_this = GetComponent<RectTransform>();
	}
	
	void FixedUpdate () {
        float sin = Mathf.Sin(Time.time * 5);

        rt_this.position = new Vector3(rt_this.position.x,rt_this.position.y + sin * 0.5f,rt_this.position.z);
	}
}
