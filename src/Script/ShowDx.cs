/*
 * Shows an on-screen frame rate. It sets the target to 60 fps, averages frames over windows of at
 * least 1.5 seconds, and shows touch coordinates instead while exactly one finger is down.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowDx : MonoBehaviour
{
    public Text te;
    void Awake()
    {
        te.transform.localScale = new Vector3(2, 2, 2);
        te.color = Color.red;
        SetFPS();
    }
    void SetFPS()
    {
        Application.targetFrameRate = 60;
    }
    private float passedTime = 0.0f;
    private int frameCount = 0;
    private float realtimeFPS;
    private float fpsByDeltatime = 1.5f;
    void Update()
    {
        GetFPS();
    }
    void GetFPS()
    {
        frameCount = frameCount + 1;
        passedTime = passedTime + Time.deltaTime;

        if (passedTime >= fpsByDeltatime)
        {
            // For example, 90 frames over 1.5 seconds gives 60. The counters then reset for the
            // next window.
            realtimeFPS = frameCount / passedTime;
            te.text = "FPS:" + realtimeFPS;
            passedTime = 0;
            frameCount = 0;
        }
    }
    void LateUpdate()
    {
        if (Input.touchCount > 0)
        {
            if (Input.touchCount == 1)
            {
                // LateUpdate runs after Update, so this text replaces the FPS text on frames with
                // a single touch.
                te.text = "               x:" + AndroidTouch.mx + " y:" + AndroidTouch.my;
            }

        }
    }
}
