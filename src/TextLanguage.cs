/*
 * Sets its Text to RusText when the stored language is 0 and to EngText otherwise. It does this at
 * Start and again every physics step, so a language change shows up without reloading.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLanguage : MonoBehaviour {

    Text text;
    public string RusText, EngText;

	// Use this for initialization
	void Start () {

        text = GetComponent<Text>();

        if (PlayerPrefs.GetInt("language") == 0)
        {
            text.text = RusText;
        }
        else
        {
            text.text = EngText;
        }
	}
	
    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("language") == 0)
        {
            text.text = RusText;
        }
        else
        {
            text.text = EngText;
        }
    }
}
