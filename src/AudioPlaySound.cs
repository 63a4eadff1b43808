/*
 * Plays either the tap clip or the level-up clip on one shared AudioSource, but only while the
 * Sound preference is 0.
 */
using UnityEngine;


public class AudioPlaySound : MonoBehaviour
{
	public AudioSource aud;
	public AudioClip Tuk;
	public AudioClip LVLUp;

	public void PlayBlockTuk()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) { 
			aud.clip = Tuk;
			aud.Play ();
		}
	}
	public void PlayLVLUp()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) { 
			aud.clip = LVLUp;
			aud.Play ();
		}
	}
}
