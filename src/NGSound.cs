/*
 * Plays one of several configured clips on this object's AudioSource. Each clip starts silent and
 * Update fades it in toward that entry's volume.
 */
using UnityEngine;

[System.Serializable]
public class AudioData {
	public AudioClip audioClip;
	public float volume;
	public float pitch;
}

public class NGSound : MonoBehaviour {

	public AudioData[] audioData;
	
	private int playingIndex = -1;
	
	/// <summary>
	/// Static, so the fade-in rate per second is shared by every NGSound. At 0.15 a target volume
	/// of 0.6 takes about four seconds.
	/// </summary>
	public static float volumeSpeed = 0.15f;
	
	public void Stop() {
		AudioSource audio = GetComponent<AudioSource>();
		
		audio.Stop();
	}
	
	public void Play(int index) {
		// An index past the end of audioData is ignored.
		if(audioData.Length < index + 1)
			return;
		
		AudioSource audio = GetComponent<AudioSource>();
		
		audio.clip = audioData[index].audioClip;
		audio.volume = 0; 
		audio.pitch = audioData[index].pitch;
		
		audio.Play();
		
		playingIndex = index;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(0 <= playingIndex) {
			AudioSource audio = GetComponent<AudioSource>();
			// The volume rises by one frame's step while below the target, so it can end slightly
			// above the target.
			if(audio.volume < audioData[playingIndex].volume)
				audio.volume += volumeSpeed*Time.deltaTime;
		}
	}
}
