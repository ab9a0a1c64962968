/*
 * Runs the race HUD in FixedUpdate through three phases: a countdown while the panel fades in, a
 * lap timer that counts physics steps, and a results sequence after the last lap. The cart reads
 * bo_Start to allow driving, and the goal calls void_AddRapCount on each lap. text_Time also
 * leaves its parts in int_min, int_sec and int_com, and the timer's stop check reads them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cs_UI : MonoBehaviour
{
    public cs_SEManager cs_seManaget;

    public Text[] text_RapTime = new Text[3];
    public Text text_RapCount;
    int int_TimeCount;
    /// <summary>
    /// Incremented before use, so the time of lap n goes to int_Rap[n - 1] through index
    /// int_RapCount - 2.
    /// </summary>
    int int_RapCount = 1;
    public Text text_StartText;
    int int_StartNum = 3;
    public bool bo_Start;
    int int_StartCount;
    float flo_textalfa = 1;
    public bool bo_GameClear;
    public Image img_Panel;
    float flo_panelAlfa = 1;
    int int_ClearState;
    public Text[] text_ClearRapTime = new Text[4];
    int[] int_Rap = new int[3];
    public Text text_EnterTitle;
    int int_min;
    int int_sec;
    int int_com;

    private void FixedUpdate()
    {

        if (bo_GameClear)
        {
            // States 0 to 5 darken the panel to about 0.7, then fade in each lap time, the total
            // and the prompt in turn. Each line's text is set, with a sound, just before its fade.
            if(int_ClearState == 0){
                if(flo_panelAlfa <= 0.7f){
                    flo_panelAlfa += 0.02f;
                    img_Panel.color = new Color(img_Panel.color.r, img_Panel.color.g, img_Panel.color.b, flo_panelAlfa);
                }
                else{
                    cs_seManaget.void_count();
                    text_ClearRapTime[0].text = text_Time(int_Rap[0]);
                    int_ClearState = 1;
                    flo_textalfa = 0;
                }
            }else if(int_ClearState == 1){
                // At 0.05 per step each line takes about 21 steps to pass 1 and move to the next
                // state.
                if(flo_textalfa <= 1){
                    flo_textalfa += 0.05f;
                    text_ClearRapTime[0].color = new Color(text_ClearRapTime[0].color.r,text_ClearRapTime[0].color.g, text_ClearRapTime[0].color.b, flo_textalfa);
                }
                else{
                    cs_seManaget.void_count();
                    text_ClearRapTime[1].text = text_Time(int_Rap[1]);
                    flo_textalfa = 0;
                    int_ClearState = 2;

                }

            }else if (int_ClearState == 2){
                if (flo_textalfa <= 1)
                {
                    flo_textalfa += 0.05f;
                    text_ClearRapTime[1].color = new Color(text_ClearRapTime[1].color.r, text_ClearRapTime[1].color.g, text_ClearRapTime[1].color.b, flo_textalfa);
                }
                else
                {
                    cs_seManaget.void_count();
                    text_ClearRapTime[2].text = text_Time(int_Rap[2]);
                    flo_textalfa = 0;
                    int_ClearState = 3;
                }
            }
            else if (int_ClearState == 3)
            {
                if (flo_textalfa <= 1)
                {
                    flo_textalfa += 0.05f;
                    text_ClearRapTime[2].color = new Color(text_ClearRapTime[2].color.r, text_ClearRapTime[2].color.g, text_ClearRapTime[2].color.b, flo_textalfa);
                }
                else
                {
                    cs_seManaget.void_countEnd();
                    // The total is the sum of the three lap step counts, formatted like one lap.
                    text_ClearRapTime[3].text = text_Time(int_Rap[0] + int_Rap[1] + int_Rap[2]);
                    flo_textalfa = 0;
                    int_ClearState = 4;
                }
            }
            else if (int_ClearState == 4)
            {
                if (flo_textalfa <= 1)
                {
                    flo_textalfa += 0.05f;
                    text_ClearRapTime[3].color = new Color(text_ClearRapTime[3].color.r, text_ClearRapTime[3].color.g, text_ClearRapTime[3].color.b, flo_textalfa);
                }
                else
                {
                    flo_textalfa = 0;
                    int_ClearState = 5;
                }
            }
            else if (int_ClearState == 5)
            {
                if (flo_textalfa <= 1)
                {
                    flo_textalfa += 0.05f;
                    text_EnterTitle.color = new Color(text_EnterTitle.color.r, text_EnterTitle.color.g, text_EnterTitle.color.b, flo_textalfa);
                }
                else
                {
                    // Stays in state 5 and checks every step until Space is held.
                    void_End();
                }
            }

        }
        else
        {
            // Fades from opaque by 0.02 per step while alpha is at least 0, so it stops just below
            // zero.
            if (flo_panelAlfa >= 0)
            {
                flo_panelAlfa -= 0.02f;
                img_Panel.color = new Color(img_Panel.color.r, img_Panel.color.g, img_Panel.color.b, flo_panelAlfa);
            }
            if(bo_Start)
            {
                // Stops counting once the fields of the last formatting add up to 297 or more;
                // with seconds below 60 and hundredths below 99 that takes 140 minutes.
                if(int_min + int_sec + int_com < 297){
                    int_TimeCount++;
                }
                // int_TimeCount is the number of steps since the current lap began, and each lap
                // resets it.
                text_RapTime[0].text = text_Time(int_TimeCount);

                if(flo_textalfa >= 0.01f){
                    flo_textalfa -= 0.01f;
                  text_StartText.color = new Color(text_StartText.color.r, text_StartText.color.g, text_StartText.color.b, flo_textalfa);

                }
            }
            else
            {
                // Every 61 steps it shows 3, 2, 1 and then Start, which sets bo_Start;
                // int_StartNum runs from 3 to -1.
                int_StartCount++;
                if(int_StartCount > 60){
                    int_StartCount = 0;
                    if(int_StartNum > 0)
                    {
                        cs_seManaget.void_count();
                        text_StartText.text = int_StartNum.ToString();
                    }
                    else
                    {
                        cs_seManaget.void_start();
                        text_StartText.text = "Start";
                        bo_Start = true;
                    }
                    int_StartNum--;
                }
            }
        }

    }

	void void_End()
    {
        if(Input.GetKey(KeyCode.Space)){
            SceneManager.LoadScene("Title");
        }
    }

    string text_Time(int int_num)
    {
        // Treats 99 steps as a second and 5940 as a minute: 1000 gives com 10, sec (990 / 99) % 60
        // = 10 and min 0, which shows as 00:10:10.
        int_com = int_num % 99;
        int_sec = ((int_num - int_com) / 99) % 60;
        int_min = (int_num - int_com - int_sec) / 5940;
        return (int_min.ToString("00") + ":" + int_sec.ToString("00") + ":" + int_com.ToString("00"));

    }

    /// <summary>
    /// The first lap makes the count 2, stores int_Rap[0] and shows it in text_RapTime[1], since
    /// slot 0 is the running timer. The second lap stores int_Rap[1] and sets the label to
    /// FinalRap. The third stores int_Rap[2], stops the timer and starts the results.
    /// </summary>
    public void void_AddRapCount()
    {
        int_RapCount++;
        Debug.Log(int_RapCount);
        if (int_RapCount < 3)
        {
            int_Rap[int_RapCount - 2] = int_TimeCount;
            text_RapTime[int_RapCount - 1].text = text_Time(int_TimeCount);
            text_RapCount.text = "Rap" + int_RapCount.ToString();
            int_TimeCount = 0;
        }
        else if(int_RapCount == 3)
        {
            int_Rap[int_RapCount - 2] = int_TimeCount;
            text_RapTime[int_RapCount - 1].text = text_Time(int_TimeCount);
            text_RapCount.text = "FinalRap";
            int_TimeCount = 0;
        }
        else
        {
            int_Rap[int_RapCount - 2] = int_TimeCount;
            bo_Start = false;
            bo_GameClear = true;
        }
    }

}
