/*
 * One-hit ball: it takes 1 HP from the first block it touches and is destroyed on a block or the
 * floor, without changing BallsController.AllBalls.
 */
using UnityEngine;

public class Ball2 : MonoBehaviour
{
	private bool isFall;
	private bool first;
	private bool second;
	
	void OnCollisionEnter2D (Collision2D coll)
	{
		if (coll.gameObject.tag == "Block") {
			coll.gameObject.GetComponent<Block> ().MyHP--;
			Destroy (gameObject);
		}
		if (coll.gameObject.tag == "Floor") {
			Destroy (gameObject);
		}
	}
	
	
	void Update ()
	{
		// Same nudge as Ball, but near-flat vertical speed is pushed to ±1 instead of ±0.3.
		if (gameObject.GetComponent<Rigidbody2D> ().velocity.y >= -0.2f && gameObject.GetComponent<Rigidbody2D> ().velocity.y <= 0f) {
			gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (gameObject.GetComponent<Rigidbody2D> ().velocity.x, -1f);
		} else if (gameObject.GetComponent<Rigidbody2D> ().velocity.y > 0f && gameObject.GetComponent<Rigidbody2D> ().velocity.y <= 0.2f) {
			gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (gameObject.GetComponent<Rigidbody2D> ().velocity.x, 1f);
		}
	}
}
