/*
 * Polls the keyboard every frame into public flags that the movement scripts read: D right, A
 * left, S back, W forward, keypad Enter and Escape. Each flag shows whether its key is held now,
 * with no press or release detection.
 */
using UnityEngine;

public class cs_Input : MonoBehaviour
{

    public bool bo_InputRight;
    public bool bo_InputLeft;
    public bool bo_InputBack;
    public bool bo_InputCenter;
    public bool bo_InputEnter;
    public bool bo_InputEscape;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Flags change in Update while the cart reads them in FixedUpdate, so a physics step sees
        // the state left by the latest Update.
        void_InputPC();
    }

    void void_InputPC()
    {

        if (Input.GetKey(KeyCode.D))
        {
            bo_InputRight = true;
        }
        else
        {
            bo_InputRight = false;
        }
        if (Input.GetKey(KeyCode.A))
        {
            bo_InputLeft = true;
        }
        else
        {
            bo_InputLeft = false;
        }
        if (Input.GetKey(KeyCode.S))
        {
            bo_InputBack = true;
        }
        else
        {
            bo_InputBack = false;
        }
        if (Input.GetKey(KeyCode.W))
        {
            bo_InputCenter = true;
        }
        else
        {
            bo_InputCenter = false;
        }
        // Only the keypad Enter key sets this flag, not the main Return key.
        if (Input.GetKey(KeyCode.KeypadEnter))
        {
            bo_InputEnter = true;
        }
        else
        {
            bo_InputEnter = false;
        }
        if (Input.GetKey(KeyCode.Escape))
        {
            bo_InputEscape = true;
        }
        else
        {
            bo_InputEscape = false;
        }
    }
}
