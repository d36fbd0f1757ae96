/*
 * Drives the music options panel by listing the long tracks as numbers and naming the current one.
 * The labels refresh on enable and after each forward or prior change made through
 * AudioController. toogleMusic shows or hides the controls to match AudioController.MayPlay.
 */
using UnityEngine;

public class MusicOptions : MonoBehaviour 
{
    public GameObject buttonPrior;
    public GameObject buttonForward;
    public TextMesh textMusicList;
    public TextMesh textMusicName;

    public void OnEnable()
    {
        updateMusicData();
    }

	public void toogleMusic()
    {
        buttonPrior.SetActive(AudioController.MayPlay);
        buttonForward.SetActive(AudioController.MayPlay);
        textMusicList.gameObject.SetActive(AudioController.MayPlay);
        textMusicName.gameObject.SetActive(AudioController.MayPlay);
    }

    private void updateMusicData()
    {
        // Any exception while building the labels, for example from a missing track list or an
        // index out of range, is swallowed, and the labels are left as they were.
        try
        {
            string str = string.Empty;
            // Three tracks produce "Tracks: 1 2 3", numbered from 1 although AudioController.track
            // is used as a zero-based index.
            for (int i = 0; i < AudioController.longTrack.Length; ++i)
                str += " " + (i + 1);
            textMusicList.text = "Tracks:" + str;
            textMusicName.text = AudioController.longTrack[AudioController.track].name;
        }
        catch
        {
        }
    }
	
    public void longTrackForward()
    {
        AudioController.playNextLongTrack();
        updateMusicData();
    }

    public void longTrackPrior()
    {
        AudioController.playPriorLongTrack();
        updateMusicData();
    }
}
