/*
 * A click calls MusicOptions.longTrackForward, which changes the track and refreshes the panel
 * labels.
 */
using UnityEngine;

public class GUIDGCMusicOptionsButtonForward : MonoBehaviour
{
    public MusicOptions musicOptions;

    private void OnMouseDown()
    {
        musicOptions.longTrackForward();
    }
}
