/*
 * Shop entry for one ball colour, keyed by MyNumber. Ownership is saved as Color plus the number
 * and the choice as ColorSet, which Ball applies: 0 to 8 tint, 9 and up pick a sprite. Entry 0
 * marks itself owned on every refresh.
 */
using UnityEngine;

public class BuyColor : MonoBehaviour
{
	public int Cost;
	public int MyNumber;
	public GameObject CostText;
	public GameObject CostImg;
	public GameObject ColorImg;
	public GameObject ColorSetImg;
	// Use this for initialization
	void Start ()
	{
		UpdateColor ();
	}

	void UpdateColor ()
	{
		if(MyNumber == 0){
			PlayerPrefs.SetInt ("Color" + MyNumber.ToString (), 1);
		}
		if (PlayerPrefs.GetInt ("Color" + MyNumber.ToString ()) == 0) {
			ColorImg.SetActive (false);
			CostText.SetActive (true);
			CostImg.SetActive (true);
		} else {
			ColorImg.SetActive (true);
			CostText.SetActive (false);
			CostImg.SetActive (false);
		}
	}

	public void BuyThisColor ()
	{
		if (PlayerPrefs.GetInt ("Color" + MyNumber.ToString ()) == 0) {
			if (PlayerPrefs.GetInt ("Money") >= Cost) {
				PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money") - Cost);
				PlayerPrefs.SetInt ("Color" + MyNumber.ToString (), 1);
				PlayerPrefs.SetInt ("ColorSet", MyNumber);
				UpdateColor ();
			}
		} else {
			PlayerPrefs.SetInt ("ColorSet", MyNumber);
			UpdateColor ();
		}
	}

	void FixedUpdate ()
	{
		// Checked every physics step, so selecting another entry clears this marker.
		if (PlayerPrefs.GetInt ("ColorSet") == MyNumber) {
			ColorSetImg.SetActive (true);
		} else {
			ColorSetImg.SetActive (false);
		}
	}
}
