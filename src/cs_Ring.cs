/*
 * Spins the ring about its local z axis each physics step, 5 degrees normally and 50 while a
 * Player collider is in the trigger.
 */
using UnityEngine;

public class cs_Ring : MonoBehaviour {

    public GameObject obj_Ring;
	float flo_Speed;

    // Use this for initialization
    void Start () {
        flo_Speed = 5;
	}
	
	void FixedUpdate () {
        obj_Ring.transform.Rotate(0, 0, flo_Speed);
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player"){
            flo_Speed = 50;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            flo_Speed = 5;
        }
    }
}
