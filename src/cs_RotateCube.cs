/*
 * Once bo_ is set, pins the object to a fixed spot, raises it one unit per physics step from
 * height 5 to 33 (28 steps), and spins it about the vertical axis.
 */
using UnityEngine;

public class cs_RotateCube : MonoBehaviour {

    Transform tf_this;
    Vector3 vec3_This;
    public bool bo_ ;

	// Use this for initialization
	void Start () {
        tf_this = transform;
        vec3_This = new Vector3(37, 5, 22);
	}
	
	void FixedUpdate () {

        if(bo_){
            if(vec3_This.y < 33){
                vec3_This.y++;
            }
            tf_this.position = vec3_This;
            tf_this.Rotate(new Vector3(0,-180,0),Time.deltaTime * 300);
        }
	}
}
