/*
 * Serializable record pairing a named audio clip with an optional loop flag and two loop times.
 */
using UnityEngine;

[System.Serializable]
public class Track  {

	 public string name;
	 public AudioClip audio;
	 
	 public bool hasLoop = false;
	 public float initialLoopTime;
	 public float finalLoopTime;
	
}
