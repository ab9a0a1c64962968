/*
 * Cycles a lit material along a row of arrow objects, moving the light one arrow every 30 physics
 * steps and wrapping back to the first.
 */
using UnityEngine;

public class cs_ArrowsLight : MonoBehaviour {

    public GameObject[] obj_Arrow;
    int int_Count;
    int int_NowLightNum;
    public Material[] mat_ = new Material[2];

    private void FixedUpdate()
    {
        int_Count++;
        if(int_Count >= 30){
            int_Count = 0;
            int_NowLightNum++;
            if(int_NowLightNum >= obj_Arrow.Length){
                int_NowLightNum = 0;
            }
            // The index advances before the first repaint, so with several arrows index 1 lights
            // first. Every arrow is reassigned each cycle, so the previously lit one falls back to
            // mat_[0].
            for (int i = 0; i < obj_Arrow.Length; i++){
                if(i == int_NowLightNum){
                    obj_Arrow[i].GetComponent<MeshRenderer>().material = mat_[1];
                }
                else{
                    obj_Arrow[i].GetComponent<MeshRenderer>().material = mat_[0];
                }
            }
        }
    }
}
