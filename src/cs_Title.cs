/*
 * Waits for Space, then fades the panel toward opaque and loads the Load scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cs_Title : MonoBehaviour {

    public Image img_Panel;
    float flo_Alfa;
    bool bo_GameStart;

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space)){
            bo_GameStart = true;
            Debug.Log("pp");
        }

        if(bo_GameStart){
            flo_Alfa += 0.03f;
            img_Panel.color = new Color(img_Panel.color.r, img_Panel.color.g, img_Panel.color.b, flo_Alfa);
            // At 0.03 per frame, alpha passes 1 on the 34th frame, counting the frame Space was
            // pressed.
            if(flo_Alfa >= 1){
                SceneManager.LoadScene("Load");
                Debug.Log("GameStart!!");
            }
        }
    }


}
