/*
 * Shows a frames-per-second readout. Awake requests 60 fps. Each Update counts one frame, and once
 * at least 0.01 s of real time has passed since the last report it turns the count into a rate,
 * writes it to fpsText and starts a new interval.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineGenerator : MonoBehaviour
{
    public Text fpsText;
    private float m_LastUpdateShowTime = 0f;                                

    private int m_FrameUpdate = 0;                                          

    private float m_FPS = 0f;                                               

    private float m_UpdateShowDeltaTime = 0.01f;                            

    private void Awake()
    {
        Application.targetFrameRate = 60;
    }

    // Use this for initialization
    void Start()
    {
        m_LastUpdateShowTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        m_FrameUpdate++;

        if (Time.realtimeSinceStartup - m_LastUpdateShowTime >= m_UpdateShowDeltaTime)
        {
            // Frames divided by elapsed real seconds; for example 3 frames over 0.05 s gives 60.
            // fpsText must be assigned in the inspector.
            m_FPS = m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime);
            m_FrameUpdate = 0;
            m_LastUpdateShowTime = Time.realtimeSinceStartup;
            fpsText.text = m_FPS.ToString();
        }
    }
}
