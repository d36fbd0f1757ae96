/*
 * A click restarts the panel timeout and raises the orthographic size by 0.1, zooming out, only
 * while the result stays below 8; at 7.95 the size would become 8.05, so nothing changes.
 */
using UnityEngine;

public class GUIGCButtonScreenAdjustMinus : MonoBehaviour
{
    public void OnMouseDown()
    {
        AudioController.playSoundEffect(1);

        GUIGCButtonScreenAdjust.lastTouchTime = Time.time;

        if (Camera.main.orthographicSize + 0.1f < 8)
            Camera.main.orthographicSize += 0.1f;
    }
}
