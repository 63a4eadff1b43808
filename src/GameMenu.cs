/*
 * In-game menu holding static flags shared with BallsController: pause, game over, continue
 * requests and the boost button. Buttons call its public methods, while FixedUpdate keeps the coin
 * labels equal to the Money preference, shows the game-over panel whenever isGameOver is set, and
 * hides the continue button once no continues are left or the device is offline. Continuing sets
 * isContinue, which BallsController consumes to clear rows and resume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
	public GameObject PanelPause;
	public GameObject BoostBTN;
	public GameObject GameOverPanel;
	public GameObject ContinueBTN;
	public GameObject Shop;
	public static GameObject BoostBTNStatic;
	public static bool isPause;
	public static bool isContinue;
	public static bool isGameOver;
	public static bool isContinued;
	public Text CoinsText;
	public Text CoutonueText;
	public Text CoinsText2;
	/// <summary>
	/// Remaining continues, starting at 3 and shown as "(n)".
	/// </summary>
	public int Ctext;
	public bool isCtextMinus;
	void Awake ()
	{
		Ctext = 3;
		BoostBTNStatic = BoostBTN;
		BoostBTNStatic.SetActive (false);
		GameOverPanel.SetActive (false);
		ContinueBTN.SetActive (true);
		Shop.SetActive (false);
		isCtextMinus = isContinue = isGameOver = isPause = isContinued = false;
		CoinsText.text = PlayerPrefs.GetInt ("Money").ToString ();
		CoinsText2.text = PlayerPrefs.GetInt ("Money").ToString ();
	}

	void FixedUpdate ()
	{
		CoutonueText.text = "(" + Ctext.ToString () + ")";
		if (int.Parse (CoinsText.text) != PlayerPrefs.GetInt ("Money")) {
			CoinsText.text = PlayerPrefs.GetInt ("Money").ToString ();
			CoinsText2.text = PlayerPrefs.GetInt ("Money").ToString ();
		}
		if (isGameOver) {
			// The canvas draws at order 12 during game over and 10 otherwise.
			GetComponent<Canvas>().sortingOrder = 12;
			GameOverPanel.SetActive (true);
		} else {
			GetComponent<Canvas>().sortingOrder = 10;
			GameOverPanel.SetActive (false);
		}
		if(Ctext == 0){
			ContinueBTN.SetActive (false);
		}
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			ContinueBTN.SetActive (false);
		}
	}

	public void OpenShop ()
	{
		Shop.SetActive (true);
	}

	public void CloseShop ()
	{
		Shop.SetActive (false);
	}

	public void ShowVideo ()
	{
	}

	public void GoMenu ()
	{
		PanelPause.SetActive (false);
		isPause = false;
		SceneManager.LoadScene ("MainMenu");
		// LoadScene completes on a later frame, so this ADS count is still saved.
		PlayerPrefs.SetInt ("ADS", PlayerPrefs.GetInt("ADS") + 1);
	}

	public void Continue ()
	{
		PanelPause.SetActive (false);
		isPause = false;
	}

	public void isPaused ()
	{
		if (!PanelPause.activeSelf) {
			PanelPause.SetActive (true);
			isPause = true;
		}
	}

	public void IsBoostGame ()
	{
		// First press sets 5x speed and the second 10x; each hides the button until
		// BallsController's timer shows it again.
		if (!BallsController.isGameFast) {
			BoostBTN.SetActive (false);
			BallsController.isGameFast = true;
			return;
		}
		if(BallsController.isGameFast && !BallsController.isGameFast2){
			BoostBTN.SetActive (false);
			BallsController.isGameFast2 = true;
			return;
		}
	}

	public void ContinueWithGameOver ()
	{
		GameOverPanel.SetActive (false);
		isGameOver = false;
		isContinue = true;
		isContinued = true;
		// One continue is used up; at 0 FixedUpdate hides the continue button.
		Ctext--;
	}

	public void Replay ()
	{
		SceneManager.LoadScene ("Game");
	}
}
