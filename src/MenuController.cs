/*
 * Drives the main menu: shop and leaderboard panels, a sound toggle, and the easy and hard play
 * buttons. Its state lives in PlayerPrefs, not in fields: "Sound" (0 means on), "language" (0
 * Russian, 1 otherwise), "EasyHard" (0 easy, 1 hard) and "Money", which other scripts read or
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour {

	public GameObject PanelBuy;
    public GameObject PanelLeader;
    public Color colorGrey;
    public Text coin;
    public Image BTNSOUND,IMGSOUND1,IMGSOUND2;

    /// <summary>
    /// Awake runs before Start in the scene, so the language key is set before TextLanguage reads
    /// it there.
    /// </summary>
    void Awake()
    {
        UpdateSound();

        if(Application.systemLanguage == SystemLanguage.Russian)
        {
            PlayerPrefs.SetInt("language", 0);
        }
        else
        {
            PlayerPrefs.SetInt("language", 1);
        }

    }
	void Start () {
    }

    /// <summary>
    /// Refreshes the coin label each physics step, so Money changes made elsewhere show up without
    /// a callback.
    /// </summary>
    void FixedUpdate()
    {
        coin.text = PlayerPrefs.GetInt("Money").ToString();
    }

	public void ShowLeaderBoard()
    {
        PanelLeader.SetActive(true);
    }
    public void CloseLeaderBoard()
    {
        PanelLeader.SetActive(false);
    }

    /// <summary>
    /// Like ShowLeaderBoardHard, this only closes the leaderboard panel.
    /// </summary>
    public void ShowLeaderBoardEasy()
    {
        PanelLeader.SetActive(false);
    }

    public void ShowLeaderBoardHard()
    {
        PanelLeader.SetActive(false);
    }

    /// <summary>
    /// Sound 0 turns the button red and its icons white; any other value greys all three.
    /// </summary>
    public void UpdateSound()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            BTNSOUND.GetComponent<Image>().color = new Color(1, 0, 0);
            IMGSOUND1.GetComponent<Image>().color = new Color(1, 1, 1);
            IMGSOUND2.GetComponent<Image>().color = new Color(1, 1, 1);
           
        }
        else
        {
            BTNSOUND.GetComponent<Image>().color = colorGrey;
            IMGSOUND1.GetComponent<Image>().color = colorGrey;
            IMGSOUND2.GetComponent<Image>().color = colorGrey;

        }
    }

    /// <summary>
    /// Flips the stored Sound flag between 0 and 1, then repaints the button so it matches.
    /// </summary>
    public void SoundOnOff()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
        }
        UpdateSound();
    }

    public void OnPlayClickEasy()
    {
        // RowController reads EasyHard to choose how densely rows fill with blocks.
        PlayerPrefs.SetInt("EasyHard", 0);
        // Loads the scene at build index 2.
        Application.LoadLevel(2); 
        
    }

    public void OnPlayClickHard()
    {
        PlayerPrefs.SetInt("EasyHard", 1);
        Application.LoadLevel(2);
       
    }

    public void GoToAngry()
    {
        Application.OpenURL("market://details?id=com.Daltatro.AngryBallz");
    }

    public void OpenShop()
    {
        PanelBuy.SetActive(true);
    }

    public void CloseShop()
    {
        PanelBuy.SetActive(false);
    }

	public void ShowAd()
	{
	}

}
