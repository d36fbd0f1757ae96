/*
 * A click opens the screen-adjustment panel and records the touch time. Once two seconds pass with
 * no touch, Update hides the panel and saves the camera's orthographic size to DZPOGraphicSize.
 * The plus and minus buttons refresh lastTouchTime to keep the panel open.
 */
using UnityEngine;

public class GUIGCButtonScreenAdjust : MonoBehaviour
{
    public static float lastTouchTime;
    public GameObject screenAdjustment;

    void OnDisable()
    {
        screenAdjustment.SetActive(false);
        //Save...
        PlayerPrefs.SetFloat("DZPOGraphicSize", Camera.main.orthographicSize);
    }

    void OnMouseDown()
    {
        screenAdjustment.SetActive(true);
        lastTouchTime = Time.time;
    }

    void Update()
    {
        if (Time.time > (lastTouchTime + 2f))
        {
            OnDisable();
        }
    }
}
