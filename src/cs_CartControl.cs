/*
 * Drives a rigidbody cart from the key flags on the object tagged MetaData, and only while the
 * race UI reports the start. Each physics step it pushes the cart forward or back, clamps each
 * velocity axis, and eases a steer value between about -1 and 1 that sets the yaw rate. It then
 * runs down the speed boost that void_SpeedUp starts.
 */
using UnityEngine;

public class cs_CartControl : MonoBehaviour
{

    cs_Input cs_input;
    public Rigidbody rb_Cart;

    float flo_NowMoveSpeed;
    float flo_NowMaxSpeed;
    public float flo_AngleSpeed = 0.1f;
    float flo_MoveAngleSize;

    public float flo_MoveSpeed = 500;
    public float flo_MaxSpeed = 5000;

    public cs_UI cs_ui;
    bool bo_SpeedUp;
    int int_SpeedUpCount;
    public cs_SEManager cs_seManager;

    // Start is called before the first frame update
    private void Start()
    {
        // If no object carries the tag, GetComponent is called on null and throws.
        cs_input = GameObject.FindGameObjectWithTag("MetaData").GetComponent<cs_Input>();
        // The boost multiplies these working values, and the end of the boost restores them from
        // the inspector base values.
        flo_NowMaxSpeed = flo_MaxSpeed;
        flo_NowMoveSpeed = flo_MoveSpeed;
    }


    private void FixedUpdate()
    {

        if (cs_ui.bo_Start)
        {
            if (cs_input.bo_InputCenter)
            {
                // With W and S both held, the two forces cancel.
                rb_Cart.AddForce(transform.forward * flo_NowMoveSpeed);
            }
            if (cs_input.bo_InputBack)
            {
                rb_Cart.AddForce(transform.forward * -flo_NowMoveSpeed);
            }

            //速度制限
            if (rb_Cart.velocity.x >= flo_NowMaxSpeed)
            {
                // Each axis is clamped on its own, so a diagonal can exceed the limit: 5000 on
                // both x and z is about 7071 overall.
                rb_Cart.velocity = new Vector3(flo_NowMaxSpeed, rb_Cart.velocity.y, rb_Cart.velocity.z);
            }
            else if (rb_Cart.velocity.x <= -flo_NowMaxSpeed)
            {
                rb_Cart.velocity = new Vector3(-flo_NowMaxSpeed, rb_Cart.velocity.y, rb_Cart.velocity.z);
            }
            if (rb_Cart.velocity.y >= flo_NowMaxSpeed)
            {
                rb_Cart.velocity = new Vector3(rb_Cart.velocity.x, flo_NowMaxSpeed, rb_Cart.velocity.z);

            }
            else if (rb_Cart.velocity.y <= -flo_NowMaxSpeed)
            {
                rb_Cart.velocity = new Vector3(rb_Cart.velocity.x, -flo_NowMaxSpeed, rb_Cart.velocity.z);
            }
            if (rb_Cart.velocity.z >= flo_NowMaxSpeed)
            {
                rb_Cart.velocity = new Vector3(rb_Cart.velocity.x, rb_Cart.velocity.y, flo_NowMaxSpeed);
            }
            else if (rb_Cart.velocity.z <= -flo_NowMaxSpeed)
            {
                rb_Cart.velocity = new Vector3(rb_Cart.velocity.x, rb_Cart.velocity.y, -flo_NowMaxSpeed);
            }
            //旋回制限
            if (cs_input.bo_InputRight)
            {
                // Steering grows by flo_AngleSpeed per step while it is below 1; with 0.1 it
                // reaches about 1 after ten steps and may overshoot slightly.
                if (flo_MoveAngleSize < 1)
                {
                    flo_MoveAngleSize += flo_AngleSpeed;
                }
            }
            else if (cs_input.bo_InputLeft)
            {
                if (flo_MoveAngleSize > -1)
                {
                    flo_MoveAngleSize += -flo_AngleSpeed;
                }
            }
            else
            {
                // With no steer key, the value moves one step toward zero and snaps to zero once
                // within a step, e.g. 0.25 with 0.1 goes 0.15, 0.05, 0.
                if (flo_MoveAngleSize > flo_AngleSpeed)
                {
                    flo_MoveAngleSize -= flo_AngleSpeed;
                }
                else if (flo_MoveAngleSize < -flo_AngleSpeed)
                {
                    flo_MoveAngleSize += flo_AngleSpeed;
                }
                else
                {
                    flo_MoveAngleSize = 0;
                }
            }
          

        }
        // This is set every step outside the start check, so it replaces any spin from collisions;
        // a steer value of 1 gives pi radians per second about the up axis.
        rb_Cart.angularVelocity = Vector3.up * Mathf.PI * flo_MoveAngleSize;

        //スピードアップアイテム効果
        if (bo_SpeedUp)
        {
            // A count of 10 takes eleven decrements to reach -1, and the boost ends on the twelfth
            // step.
            if (int_SpeedUpCount >= 0)
            {
                int_SpeedUpCount--;
            }
            else
            {
                bo_SpeedUp = false;
                flo_NowMaxSpeed = flo_MaxSpeed;
                flo_NowMoveSpeed = flo_MoveSpeed;
            }
        }

    }

    public void void_SpeedUp()
    {
        // Ignored while a boost runs, so a second pad does not stack the tripling.
        if(bo_SpeedUp == false){
            cs_seManager.void_ring();
            bo_SpeedUp = true;
            flo_NowMaxSpeed *= 3;
            flo_NowMoveSpeed *= 3;
            int_SpeedUpCount = 10;
        }
    }
}
