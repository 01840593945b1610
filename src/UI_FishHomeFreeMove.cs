/*
 * Swims the object left and right in local space between x -345 and 345 at 50 units per second.
 * Each time it reaches a limit, it flips the first child around the y-axis.
 */
using UnityEngine;
public class UI_FishHomeFreeMove : MonoBehaviour
{
    public bool IsRight;
    float LeftMax = -345;//左边最大位置
    float RightMax = 345;//右边最大位置
    public int speed = 1;
    public Transform Fish;
    // Use this for initialization
    void Start()
    {
        Fish = transform.GetChild(0);
        // Overrides any inspector value.
        speed = 50;
        if (IsRight)
        {
            Fish.localEulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            Fish.localEulerAngles = new Vector3(0, 180, 0);
        }
    }
    private void OnEnable()
    {
      
    }
    void MoveToBg()
    {
        if (IsRight)
        {
            // Scaled by frame time, so one crossing of 690 units takes about 13.8 seconds. It
            // turns only after passing a limit, so x can overshoot by one frame's step.
            transform.localPosition += transform.right * speed * Time.deltaTime;
            if (transform.localPosition.x >= RightMax)
            {
                Fish.localEulerAngles = new Vector3(0, 180, 0);
                IsRight = false;
            }
        }
        else
        {
            transform.localPosition -= transform.right * speed * Time.deltaTime;
            if (transform.localPosition.x <= LeftMax)
            {
                Fish.localEulerAngles = new Vector3(0, 0, 0);
                IsRight = true;
            }
        }
    }
    void Update()
    {
        MoveToBg();
    }
}
