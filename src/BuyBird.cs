/*
 * Shop entry for one special ball type, keyed by MyNumber. Ownership is saved as Bird plus the
 * number, with 0 meaning not bought, and the equipped type as Bird, which BallsController.Spawn
 * reads. FixedUpdate redraws the entry every physics step, so it follows choices made through
 * other entries.
 */
using UnityEngine;

public class BuyBird : MonoBehaviour
{
	public int Cost;
	public int MyNumber;
	public GameObject CostText;
	public GameObject CostImg;
	public GameObject ColorImg;
	public GameObject ColorSetImg;
	public GameObject BtnDes;
	public GameObject BuyPanel;

	// Use this for initialization
	void Start ()
	{
	}

	private void UpdateColor ()
	{
		if (PlayerPrefs.GetInt ("Bird") == MyNumber) {
			CostText.SetActive (false);
			CostImg.SetActive (false);
			ColorSetImg.SetActive (true);
			BtnDes.SetActive (true);
		} else {
			if (PlayerPrefs.GetInt ("Bird" + MyNumber.ToString ()) == 0) {
				CostText.SetActive (true);
				CostImg.SetActive (true);
			} else {
				CostText.SetActive (false);
				CostImg.SetActive (false);
			}
			ColorSetImg.SetActive (false);
			BtnDes.SetActive (false);
		}
	}

	public void OpenBuyPanel ()
	{
		// An unowned type opens the confirm panel only if Money already covers Cost; an owned one
		// is equipped at once.
		if (PlayerPrefs.GetInt ("Bird" + MyNumber.ToString ()) == 0) {
			if (PlayerPrefs.GetInt ("Money") >= Cost) {
				BuyPanel.SetActive (true);
			}
		} else {
			PlayerPrefs.SetInt ("Bird", MyNumber);
			UpdateColor ();
		}
	}

	public void ClosePanel ()
	{
		BuyPanel.SetActive (false);
	}

	public void BuyThisBird ()
	{
		if (PlayerPrefs.GetInt ("Bird" + MyNumber.ToString ()) == 0) {
			// Money is checked again before Cost is deducted.
			if (PlayerPrefs.GetInt ("Money") >= Cost) {
				PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") - Cost);
				PlayerPrefs.SetInt ("Bird" + MyNumber.ToString (), 1);
				PlayerPrefs.SetInt ("Bird", MyNumber);
				UpdateColor ();
			}
		} else {
			PlayerPrefs.SetInt ("Bird", MyNumber);
			UpdateColor ();
		}
	}

	public void DesBird ()
	{
		// Bird 0 matches no special prefab in Spawn, so only standard balls fire.
		PlayerPrefs.SetInt ("Bird", 0);
		UpdateColor ();
	}

	void FixedUpdate ()
	{
		UpdateColor ();
	}
}
