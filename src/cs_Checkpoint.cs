/*
 * Sets its flag when a Player-tagged collider enters the trigger, and the flag stays set until
 * void_Reset clears it.
 */
using UnityEngine;

public class cs_Checkpoint : MonoBehaviour {

    public bool bo_Check;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player"){
            bo_Check = true;
        }
    }

    public void void_Reset()
    {
        bo_Check = false;
    }
  
}
