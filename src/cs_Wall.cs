/*
 * Changes its material to index 1 from the MetaData object when any collider enters its trigger
 * and back to index 0 when any collider leaves.
 */
using UnityEngine;

public class cs_Wall : MonoBehaviour {

    cs_MetaData cs_metaData;

    private void Start()
    {
        cs_metaData = GameObject.FindGameObjectWithTag("MetaData").GetComponent<cs_MetaData>();
    }

    private void OnTriggerEnter(Collider other)
    {
        GetComponent<Renderer>().material = cs_metaData.Mat_Wall[1];
    }

    private void OnTriggerExit(Collider other)
    {
        // Any exit restores index 0, even if another collider is still inside.
        GetComponent<Renderer>().material = cs_metaData.Mat_Wall[0];
    }

}
