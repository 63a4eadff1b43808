/*
 * Pickup that adds one to the saved BallCount once, then destroys itself.
 */
using UnityEngine;

public class BallCountPlus : MonoBehaviour
{
	bool taken;
	void OnTriggerEnter2D (Collider2D col)
	{
			if (taken) return;
			taken = true;
			PlayerPrefs.SetInt ("BallCount", PlayerPrefs.GetInt("BallCount") + 1);
			Destroy (gameObject);
	}
}
