/*
 * Drives one launched ball: it tints itself from the ColorSet preference, damages the blocks it
 * hits and ends its flight at the floor. The first ball to land in a turn records its x as
 * BallsController.SecondPosition and is destroyed; later ones glide to that point before being
 * destroyed. Each landing decrements the shared AllBalls count, which BallsController watches to
 * start the next turn.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
	private bool isFall;
	private bool first;
	private bool second;
	public Sprite[] _sprites;
	public Color[] _colors = new Color[9];
	/// <summary>
	/// Last ColorSet value applied; starting at -1 makes the first FixedUpdate apply the current
	/// one.
	/// </summary>
	public int mycolor = -1;
	void FixedUpdate(){
		if (mycolor != PlayerPrefs.GetInt ("ColorSet")) {
			// Only the plain ball clone is recoloured; the other prefabs keep their own look.
			if(name == "Ball(Clone)"){
				// Values 0 to 8 tint with _colors; 9 and above swap the sprite, so 11 uses
				// _sprites[2] with the first trail colour.
				if (PlayerPrefs.GetInt ("ColorSet") < 9) {
					GetComponent<SpriteRenderer>().color = _colors[PlayerPrefs.GetInt("ColorSet")];
					GetComponent<TrailRenderer>().material.color = _colors [PlayerPrefs.GetInt ("ColorSet")];
				} else {
					GetComponent<SpriteRenderer>().sprite = _sprites [PlayerPrefs.GetInt ("ColorSet") - 9];
					GetComponent<TrailRenderer>().material.color = _colors [9 - 9];
				}
			}
			mycolor = PlayerPrefs.GetInt ("ColorSet");
		}
	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		if (coll.gameObject.tag == "Floor") {
			BallsController.AllBalls--;
			gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			if (!BallsController.isFirstFallBall) {
				// y is fixed at -2.5, the launch height, so the next volley starts where this ball
				// touched the floor.
				BallsController.SecondPosition = new Vector2 (transform.position.x, -2.5f);
				BallsController.isFirstFallBall = true;
				Destroy (gameObject);
			} else {
				isFall = true;
			}
		}
		// Damage depends on which prefab this clone came from: 2, 3 or 4 HP for the numbered
		// balls, and 1 otherwise.
		if (coll.gameObject.tag == "Block") {
			if (name == "Ball 1(Clone)") {
				coll.gameObject.GetComponent<Block> ().MyHP -= 2;
			} else if (name == "Ball 2(Clone)") {
				coll.gameObject.GetComponent<Block> ().MyHP -= 3;
			} else if (name == "Ball 3(Clone)") {
				coll.gameObject.GetComponent<Block> ().MyHP -= 4;
			} else {
				coll.gameObject.GetComponent<Block> ().MyHP--;
			}
		}
	}

	void Update ()
	{
		if (isFall) {
			float step = 5f * Time.deltaTime;
			if (transform.position != new Vector3 (BallsController.SecondPosition.x, BallsController.SecondPosition.y, 0f)) {
				transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (BallsController.SecondPosition.x, BallsController.SecondPosition.y, 0f),
					step);
			} else {
				Destroy (gameObject);
			}
		} else {
			// Vertical speed within 0.2 of zero is pushed to 0.3 away from zero, so -0.1 becomes
			// -0.3 and 0.15 becomes 0.3, and a ball cannot keep sliding nearly flat.
			if (gameObject.GetComponent<Rigidbody2D> ().velocity.y >= -0.2f && gameObject.GetComponent<Rigidbody2D> ().velocity.y <= 0f) {
				gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (gameObject.GetComponent<Rigidbody2D> ().velocity.x, -0.3f);
			} else if (gameObject.GetComponent<Rigidbody2D> ().velocity.y > 0f && gameObject.GetComponent<Rigidbody2D> ().velocity.y <= 0.2f) {
				gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (gameObject.GetComponent<Rigidbody2D> ().velocity.x, 0.3f);
			}
		}
	}
}
