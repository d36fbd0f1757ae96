/*
 * A click calls MusicOptions.longTrackPrior, which changes the track and refreshes the panel
 * labels.
 */
using UnityEngine;

public class GUIDGCMusicOptionsButtonPrior : MonoBehaviour
{
    public MusicOptions musicOptions;

    void OnMouseDown()
    {
        musicOptions.longTrackPrior();
    }
}
