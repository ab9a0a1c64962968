/*
 * Pushes the sphere's rigidbody with camera-relative forces from the shared input flags, then
 * records how far it moved since the previous frame. The follower reads that public displacement
 * to aim the camera.
 */
using UnityEngine;

public class cs_MoveSphere : MonoBehaviour {

    cs_Input cs_input;
    Rigidbody rb_Sphere;
    public float flo_Speed = 10;

    public GameObject obj_Cam;

    Vector3 vec3_Pos;
    Vector3 vec3_OldPos;
    public Vector3 vec3_Margine;
   

    // Use this for initialization
    private void Start () {
        cs_input = GameObject.FindGameObjectWithTag("MetaData").GetComponent<cs_Input>();
        rb_Sphere = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
        void_MoveControl();
        void_Angle();
    }

    void void_MoveControl()
    {
        if (cs_input.bo_InputCenter)
        {
            // Forces use the camera's forward and right, so the keys stay relative to the view.
            rb_Sphere.AddForce(obj_Cam.transform.forward * flo_Speed, ForceMode.Force);
        }
        if (cs_input.bo_InputLeft)
        {
            rb_Sphere.AddForce(-obj_Cam.transform.right * flo_Speed, ForceMode.Force);
        }
        if (cs_input.bo_InputRight)
        {
            rb_Sphere.AddForce(obj_Cam.transform.right * flo_Speed, ForceMode.Force);
        }
        if (cs_input.bo_InputBack)
        {
            rb_Sphere.AddForce(-obj_Cam.transform.forward * flo_Speed, ForceMode.Force);
        }
    }


    void void_Angle()
    {
        // On the first frame vec3_Pos is still zero, so the margin is minus the start position.
        // After that it is old minus new, e.g. moving from x 2 to x 3 gives -1.
        vec3_OldPos = vec3_Pos;
        vec3_Pos = transform.position;
        vec3_Margine = vec3_OldPos - vec3_Pos;
        Debug.Log(vec3_Margine);
    }
}
