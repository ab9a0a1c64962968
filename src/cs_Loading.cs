using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loading sequence run as a state machine: 0 fades the black panel out, 1 fills the load bar,
/// 2 waits for Space, anything else fades back to black and loads the race scene.
/// </summary>
public class cs_Loading : MonoBehaviour {

    int int_State = 0;
    public Image img_Panel;
    float flo_alfa = 1;
    public RectTransform rt_LoadBar;
    float flo_count;
    public Text text_PressSpace;
    float flo_Space;

	void FixedUpdate () {
        if (int_State == 0) {
            // Steps are per physics tick, so at the default fixed step of 0.02 s the fade takes
            // 100 ticks, about 2 seconds.
            flo_alfa -= 0.01f;
            img_Panel.color = new Color(img_Panel.color.r,img_Panel.color.g,img_Panel.color.b,flo_alfa);
            if (flo_alfa <= 0) {
                flo_alfa = 0;
                int_State = 1;
            }
        }
        else if (int_State == 1)
        {
            // The bar grows by 0.005 per tick, so it fills in 200 ticks, about 4 seconds at the
            // default fixed step.
            flo_count += 0.005f;
            if(flo_count >= 1){
                flo_count = 1;
                int_State = 2;
            }
            rt_LoadBar.localScale = new Vector2(flo_count,1);
        }
        else if (int_State == 2) {
            // Alpha keeps rising past 1 while waiting; Space only counts once the prompt is fully
            // visible.
            flo_Space += 0.05f;
            text_PressSpace.color = new Color(text_PressSpace.color.r, text_PressSpace.color.g, text_PressSpace.color.b, flo_Space);
            if (flo_Space >= 1 && Input.GetKey(KeyCode.Space)) {
                int_State = 3;
            }
        }
        else {
            flo_alfa += 0.01f;
            img_Panel.color = new Color(img_Panel.color.r, img_Panel.color.g, img_Panel.color.b, flo_alfa);
            if (flo_alfa >= 1) {
                SceneManager.LoadScene("SampleScene");
            }
        }
    }
}
