/*
 * Holds two wall materials that walls fetch through the MetaData tag: index 0 when no collider is
 * inside and index 1 on entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class cs_MetaData : MonoBehaviour {

    public Material[] Mat_Wall = new Material[2];

}
