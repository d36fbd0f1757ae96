/*
 * Plays music and sound effects through one AudioSource kept in static fields, so other scripts
 * call the static play methods directly. OnEnable loads the clip sets for the current scene and
 * reads each short track's loop points from its name. It then restores the mute setting and starts
 * long track 0. Update advances long tracks near their end and loops short tracks between their
 * two points.
 */
using System;
using UnityEngine;

public class AudioController : MonoBehaviour {

	public static AudioClip[] shortTrack = new AudioClip[0];
	public static AudioClip[] soundEffect;
	public static AudioClip[] longTrack;
	public static AudioSource audioSource;
	private static bool mayPlay;
    public static int track;
    private static bool isShortTrackPlaying;
    private static bool isLongTrackPlaying;
    private static float[] initalTime2Loop;
    private static float[] finalTime2Loop;

    public static bool MayPlay { 
		get { 
			return mayPlay;
		} 

		// Resumes the last requested track from its start, because the play methods record track
		// and the track kind even while muted.
		set {
			mayPlay = value;
			PlayerPrefs.SetInt("DZMayPlay", mayPlay ? 1 : 0);
			if(mayPlay){
                if (isShortTrackPlaying)
                    playShortTrack(track); 
                if (isLongTrackPlaying)
                    playLongTrack(track);
			}else{
				audioSource.Stop();
			}
		} 
	}

    public static void playSoundEffect(int i) {
        if(MayPlay)
            audioSource.PlayOneShot(soundEffect[i]);
    }

	public static void playShortTrack(int i)
    {
        isShortTrackPlaying = true;
        isLongTrackPlaying = false;
		track = i;
		// When muted or out of range, nothing plays, but track and the kind flags are still
		// updated.
		if(MayPlay && i >= 0 && i < shortTrack.Length){
			audioSource.clip = shortTrack[i];
			audioSource.Play();
		}
	}

	public static void playLongTrack(int i)
    {
        isShortTrackPlaying = false;
        isLongTrackPlaying = true;
        track = i;
		if (MayPlay && i >= 0 && i < longTrack.Length)
        {
            audioSource.clip = longTrack[i];
            audioSource.Play();
        }
    }

    public static void playNextLongTrack() {
        // Wraps around: with 3 long tracks, track 2 goes to 0, and playPriorLongTrack takes 0 to
        // 2.
        playLongTrack(track + 1 < longTrack.Length ? (track + 1) : 0);
    }

    public static void playPriorLongTrack()
    {
        playLongTrack(track - 1 >= 0 ? (track - 1) : longTrack.Length - 1);
    }

    void Awake () {
	}

    void OnEnable()
    {
        soundEffect = Resources.LoadAll<AudioClip>("SoundEffects");
		shortTrack = Resources.LoadAll<AudioClip>(Application.loadedLevelName.Equals("GameTutorial") ? "ShortTrackTutorial" : "ShortTracks");
        longTrack = Resources.LoadAll<AudioClip>(Application.loadedLevelName.Equals("GameEnding") ? "LongTrackEnding" : "LongTracks");

        if (Application.loadedLevelName.Equals("Game") && PlayerPrefs.GetInt("DZPOWasWatched") == 1)
        {
            // In the Game scene, when the DZPOWasWatched preference is 1, one extra clip is
            // appended after the loaded long tracks.
            AudioClip[] audioClips = new AudioClip[longTrack.Length + 1];
            for (int i = 0; i < longTrack.Length; i++)
                audioClips[i] = longTrack[i];
            audioClips[longTrack.Length] = Resources.Load<AudioClip>("LongTrackEnding/99_Unsolved");
            longTrack = new AudioClip[audioClips.Length];
            for (int i = 0; i < audioClips.Length; i++)
                longTrack[i] = audioClips[i];
        }

        // Must be assigned before MayPlay is set below, since the setter calls Stop or Play on it.
        audioSource = GetComponent<AudioSource>();

        initalTime2Loop = new float[shortTrack.Length];
        finalTime2Loop = new float[shortTrack.Length];
        for (int i = 0; i < shortTrack.Length; i++)
        {
            // The last four characters of a short-track name are two two-digit second values: a
            // name ending in 0530 jumps back to 5 s once playback passes 30 s.
            initalTime2Loop[i] = float.Parse(shortTrack[i].name.Substring(shortTrack[i].name.Length - 4, 2));
            finalTime2Loop[i] = float.Parse(shortTrack[i].name.Substring(shortTrack[i].name.Length - 2, 2));
        }

		if(PlayerPrefs.HasKey("DZMayPlay"))
			MayPlay = PlayerPrefs.GetInt("DZMayPlay") == 1 ? true : false;
		else{
			MayPlay = true;
			PlayerPrefs.SetInt("DZMayPlay", 1);
		}

		playLongTrack(0);
    }
	
	void Update () {
        if (isLongTrackPlaying){
            // Switches 0.2 s before the clip ends.
            if(audioSource.time > longTrack[track].length - 0.2f)
                playNextLongTrack();
        }else if (isShortTrackPlaying)
            if (audioSource.time > finalTime2Loop[track])
                GetComponent<AudioSource>().time = initalTime2Loop[track];

        if (Input.GetKeyDown(KeyCode.Alpha0))
            playSoundEffect(UnityEngine.Random.Range(0, soundEffect.Length));
    }
}
