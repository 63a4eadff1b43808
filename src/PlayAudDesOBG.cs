/*
 * Plays clipAud on aud at start, only while the stored Sound setting is 0, the sound-on value.
 */
using UnityEngine;

public class PlayAudDesOBG : MonoBehaviour
{

    public AudioSource aud;
    public AudioClip clipAud;

    public void Start()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            aud.clip = clipAud;
            aud.Play();
        }
    }
}
