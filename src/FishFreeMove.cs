/*
 * Swims a fish back and forth. Start picks a random facing, SetSpeed fixes a randomised speed
 * after 0.5 s, and only then does Update move the fish along its own right axis. The fish turns
 * around at local x ±300.
 */
using UnityEngine;

public class FishFreeMove : MonoBehaviour {

    public bool IsRight;
    public Transform Fish;
    bool IsCanMove;
    FishData m_fd;
    
    private float LeftMax = -300;

    private float RightMax = 300;
    public float speed = 1;
    // Use this for initialization
    void Start ()
    {
        Fish=transform;
        // Range(0,100) yields 0–99, so each facing has even odds. A 180° yaw makes transform.right
        // point the opposite way, so the fish swims the other direction.
        int RandomDir = Random.Range(0,100);
        if (RandomDir < 50)
        {
            IsRight = true;
        }
        else
        {
            IsRight = false;
        }

        if (IsRight)
        {
            Fish.localEulerAngles = new Vector3(0, 180, 0);
        }
        else
        {
            Fish.localEulerAngles = new Vector3(0, 0, 0);
        }

        // 0.5 s is later than FishData's 0.3 s LoadAD, so a FishData that started at the same time
        // has already loaded MoveSpeed from config.
        Invoke("SetSpeed", 0.5f);
    }

    void SetSpeed()
    {
        if (m_fd == null)
        {
            m_fd = GetComponent<FishData>();
        }
        if (m_fd == null)
        {
            // Without FishData, the speed is a flat 70 with no random change.
            speed = 70f;
        }
        else
        {
            speed = m_fd.MoveSpeed;

            // 0–44 (45%) adds 60, 45–74 (30%) subtracts 40, and 75–99 (25%) keeps it. A MoveSpeed
            // of 60 becomes 120, 20 or 60.
            int RandomSpeed = Random.Range(0, 100);

            if(RandomSpeed<45)
            {
                speed += 60;
            }
            else if(RandomSpeed<75)
            {
                speed -= 40;
            }
        }
        IsCanMove = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (IsCanMove)
        {
            MoveFree();
        }
    }

    void MoveFree()
    {
        // Moves at half of speed per second, so speed 120 covers 60 units per second.
        transform.localPosition = transform.localPosition + transform.right * speed * Time.deltaTime*0.5f;

        
        // The edges only change the facing and do not clamp position, so the fish can pass an edge
        // by one frame's step before heading back.
        if (transform.localPosition.x >= RightMax)
        {
            Fish.localEulerAngles = new Vector3(0, 180, 0);
        }

        if (transform.localPosition.x <= LeftMax)
        {
            Fish.localEulerAngles = Vector3.zero;
        }
    }
}
