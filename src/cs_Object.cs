using UnityEngine;

/// <summary>
/// Has empty lifecycle methods and no behaviour.
/// </summary>
public class cs_Object : MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
