/*
 * Holds a reference to another block as inspector data and has no behaviour of its own.
 */
using UnityEngine;

public class cs_JumpBlock : MonoBehaviour {

    public GameObject obj_NextBlock;

}
