/*
 * Starts a boost on the cart script of a Player-tagged collider that enters; that object must
 * carry cs_CartControl.
 */
using UnityEngine;

public class cs_SpeedUp : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player"){
            other.GetComponent<cs_CartControl>().void_SpeedUp();
        }
    }

}
