/*
 * A click restarts the panel timeout and lowers the orthographic size by 0.1, zooming in, only
 * while the result stays above 6; at 6.05 the size would become 5.95, so nothing changes.
 */
using UnityEngine;

public class GUIGCButtonScreenAdjustPlus : MonoBehaviour
{
    public void OnMouseDown()
    {
        AudioController.playSoundEffect(1);

        GUIGCButtonScreenAdjust.lastTouchTime = Time.time;

        if (Camera.main.orthographicSize - 0.1f > 6)
            Camera.main.orthographicSize -= 0.1f;
    }
}
