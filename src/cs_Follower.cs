/*
 * Keeps this object at the offset from the target captured at start, and turns the camera parent
 * to face the sphere's last movement.
 */
using UnityEngine;

public class cs_Follower : MonoBehaviour {

    public GameObject obj_Target;
    GameObject obj_This;
    Vector3 vec3_MarginePos;
    public cs_MoveSphere cs_moveSphere;
    public GameObject obj_CamParent;

	// Use this for initialization
	void Start () {
        obj_This = gameObject;
        vec3_MarginePos = obj_Target.transform.position - obj_This.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        obj_This.transform.position = obj_Target.transform.position - vec3_MarginePos;

        // It only turns when the sphere moved more than 0.01 on x or z, so a resting sphere keeps
        // its heading and LookRotation never gets a zero vector.
        if (!(Mathf.Abs(cs_moveSphere.vec3_Margine.x) <= 0.01f) || !(Mathf.Abs(cs_moveSphere.vec3_Margine.z) <= 0.01f))
        {
            // vec3_Margine is old minus new position, so negating it points along the travel.
            obj_CamParent.transform.rotation = Quaternion.LookRotation(new Vector3(-cs_moveSphere.vec3_Margine.x, 0, -cs_moveSphere.vec3_Margine.z));
            
        }
	}
}
