/*
 * Runs the turn loop: each turn adds a row of blocks, waits for a swipe, fires CountBall balls
 * along it, and starts the next turn once every ball has landed. Ball decrements the static
 * AllBalls and sets SecondPosition and isFirstFallBall, which this class reads each frame;
 * GameMenu shares the pause, game-over, continue and boost flags and the boost button. The saved
 * BallCount is reread at each turn start, so pickups collected during a turn enlarge the next
 * volley. Score counts generated rows and is kept as a best score per difficulty.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BallsController : MonoBehaviour
{
	public GameObject PreviewBallStart;
	public GameObject PreviewBallEnd;
	public GameObject PreviewBallCount;
	public GameObject Tutorial;
	public GameObject Arrow;
	public GameObject Dots;
	public GameObject RowPrefab;
	public Transform BallPrefab;
	public Transform BallPrefab2;
	public Transform BallPrefab3;
	public Transform BallPrefab4;
	public Transform RowContainer;
	public TextMesh CountBallText;
	public float speed;
	public static bool isGameFast;
	public static bool isGameFast2;
	public Text ScoreText;
	public Text BestScoreText;
	public Text BestScoreText2;
	public Text ScoreText2;

	public static int CountBall;
	public static int AllBalls;
	public static Vector2 SecondPosition;
	public static bool isFirstFallBall;
	public static bool isStart;
	/// <summary>
	/// Launch point copied from SecondPosition at turn start, so Spawn keeps using it after the
	/// first landing moves SecondPosition mid-volley.
	/// </summary>
	Vector2 SecondPosition2 = Vector2.zero;
	Vector2 StartPosition = new Vector2 (0f, -2.5f);

	private Vector2 desiredPosition;
	private Vector2 RowConteinerPosition;
	public float currentSpawnY;
	public float timer;
	public static int Score;
	/// <summary>
	/// True from release until the next turn starts; it blocks aiming and hides the arrow.
	/// </summary>
	private bool isBreakingStuff;
	private bool isGameStartLevel;
	private bool isContinued;
	/// <summary>
	/// Recent rows in creation order, filled by GenerateNewRow and trimmed by ContinueGame.
	/// </summary>
	public GameObject[] MasG = new GameObject[9];
	private int ballsFired;
	int rowcountsave;

	// Use this for initialization
	void Awake ()
	{
		SecondPosition2 = SecondPosition = Vector2.zero;
		StartPosition = new Vector2 (0f, -2.5f);
		CountBall = PlayerPrefs.GetInt("BallCount");
		// Every scene load starts with one ball; CountBall is reread from this value in
		// StartGameParameter.
		if (CountBall != 1) {
			PlayerPrefs.SetInt ("BallCount", 1);
		}
		Score = rowcountsave = 0;
		// Objects on layer 8 do not collide with one another.
		Physics2D.IgnoreLayerCollision (8, 8);
		RowConteinerPosition = RowContainer.transform.position;
		desiredPosition = RowConteinerPosition;
		StartGameParameter ();
		isGameStartLevel = true;
		Tutorial.SetActive(true);
		Arrow.SetActive (false);
	}

	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// Resets per-turn state and begins a turn; called from Awake, when AllBalls reaches 0, and
	/// from ContinueGame. The launch marker sits at SecondPosition unless that is still zero or the
	/// default start point.
	/// </summary>
	void StartGameParameter()
	{
		Camera.main.GetComponent<AudioPlaySound> ().PlayLVLUp ();
		CountBall = PlayerPrefs.GetInt ("BallCount");
		ballsFired = 0;
		timer = 0f;
		// Clearing isFirstFallBall lets the next first landing move SecondPosition again.
		isFirstFallBall = isBreakingStuff = false;
		isGameFast = isGameFast2 = false;
		isStart = isContinued = false;
		PreviewBallStart.SetActive (true);
		PreviewBallEnd.SetActive (false);
		AllBalls = CountBall;
		SecondPosition2 = BallsController.SecondPosition;
		PreviewBallCount.SetActive (true);
		if (SecondPosition != StartPosition && SecondPosition != Vector2.zero) {
			PreviewBallStart.transform.position = SecondPosition;
			PreviewBallCount.transform.position = SecondPosition;
		} else {
			PreviewBallStart.transform.position = StartPosition;
			PreviewBallCount.transform.position = StartPosition;
		}
		MobileInput.Instance.swipeDelta = Vector2.zero;
		GameMenu.BoostBTNStatic.SetActive (false);
		GenerateNewRow ();
	}

	// Update is called once per frame
	void Update ()
	{
		ScoreText.text = Score.ToString ();
		if (PlayerPrefs.GetInt ("EasyHard") == 0) {
			BestScoreText.text = PlayerPrefs.GetInt ("Score1").ToString ();
		} else {
			BestScoreText.text = PlayerPrefs.GetInt ("Score").ToString ();
		}
		BestScoreText2.text = BestScoreText.text;
		ScoreText2.text = ScoreText.text;
		// EasyHard 0 keeps its best in Score1 and any other value in Score; a new best is also
		// reported to the matching leaderboard.
		if (PlayerPrefs.GetInt ("EasyHard") == 0) {
			if (PlayerPrefs.GetInt ("Score1") < Score) {
				PlayerPrefs.SetInt ("Score1", Score);
				Social.ReportScore(Score, GPGSIds.leaderboard_easy_angry_ballz, (bool success) => {});
			}
		} else {
			if (PlayerPrefs.GetInt ("Score") < Score) {
				PlayerPrefs.SetInt ("Score", Score);
				Social.ReportScore(Score, GPGSIds.leaderboard_hard_angry_ballz, (bool success) => {});
			}
		}
		// The boost button reappears after 7 seconds of a normal-speed turn, or 15 after the first
		// boost; Time.deltaTime is scaled, so at 5x those 15 seconds pass in about 3 real ones.
		if (!isGameFast) {
			if (timer > -1.9f && timer < 7f) {
				timer += 1f * Time.deltaTime;
			}
			if (timer > 7f) {
				GameMenu.BoostBTNStatic.SetActive (true);
				timer = 0f;
			}
		}
		if (!isGameFast2 && isGameFast) {
			if (timer > -1.9f && timer < 20f) {
				timer += 1f * Time.deltaTime;
			}
			if (timer > 15f) {
				GameMenu.BoostBTNStatic.SetActive (true);
				timer = 0f;
			}
		}
		// Second boost runs time at 10x and the first at 5x, which also shortens Spawn's
		// 0.2-second waits.
		if (isGameFast2) {
			Time.timeScale = 10f;
		} else if (isGameFast) {
			Time.timeScale = 5f;
		} else {
			Time.timeScale = 1f;
		}
		if (!GameMenu.isPause && !GameMenu.isGameOver) {
			if (!isBreakingStuff) {
				if (isGameStartLevel && MobileInput.Instance.tap) {
					Tutorial.SetActive (false);
					isGameStartLevel = false;
				}
				Arrow.SetActive (true);
				PoolInput ();
			} else {
				Arrow.SetActive (false);
			}
		}

		if (isFirstFallBall) {
			PreviewBallEnd.transform.position = BallsController.SecondPosition;
			PreviewBallEnd.SetActive (true);
		}

		// All balls have landed, so the next turn starts in this same frame.
		if (AllBalls == 0) {
			StartGameParameter ();
		}
		// The label shows how many are left to launch.
		CountBallText.text = (CountBall - ballsFired).ToString ();
		// After the last shot the count marker stays hidden until the next turn enables it.
		if (ballsFired == CountBall) {
			PreviewBallCount.SetActive (false);
		}
		// The container moves 1 unit per scaled second toward the target GenerateNewRow set,
		// carrying existing rows down one step.
		if ((Vector2)RowContainer.position != desiredPosition) {
			RowContainer.transform.position = Vector2.MoveTowards (RowContainer.transform.position, desiredPosition, 	Time.deltaTime);
		}
		// The continue request is consumed once; isContinued stays set until the next
		// StartGameParameter clears it.
		if (!isContinued) {
			if (GameMenu.isContinue) {
				ContinueGame ();
				GameMenu.isContinue = false;
				GameMenu.isContinued = false;
				Debug.Log ("1");
				isContinued = true;
			}
		}
	}

	/// <summary>
	/// Aims and fires from the current swipe. The arrow points against the drag, so pulling down
	/// aims up; a drag whose y is zero or above hides the arrow and cannot fire.
	/// </summary>
	private void PoolInput ()
	{
		Vector2 directionToTarget = MobileInput.Instance.swipeDelta;
		if (directionToTarget != Vector2.zero) {
			Arrow.transform.up = -directionToTarget.normalized;
		}
		if (-directionToTarget.y <= 0.0000f) {
			Arrow.SetActive (false);
		} else {
			// Dots grow with drag length, clamped by Lerp: a length of 50 gives scale 1.5, and 100
			// or more gives 2.
			Dots.transform.localScale = Vector3.Lerp (new Vector3 (1f, 1f, 1f), new Vector3 (2f, 2f, 1f), directionToTarget.magnitude / 100f);
			Arrow.SetActive (true);
			// Release starts the volley and locks input through isBreakingStuff until
			// StartGameParameter clears it.
			if (MobileInput.Instance.release) {
				timer = 1f;
				StartCoroutine (Spawn ());
				PreviewBallCount.SetActive (true);
				PreviewBallStart.SetActive (false);
				isBreakingStuff = isStart = true;
			}
		}
	}

	/// <summary>
	/// Each row sits 0.588 higher in the container than the last while the container's target drops
	/// 0.588: with currentSpawnY starting at 0, row one is at local y 0 and row two at 0.588, so
	/// once the container arrives row two holds row one's former world position.
	/// </summary>
	void GenerateNewRow ()
	{
		Score++;
		GameObject go1 = Instantiate (RowPrefab);
		go1.transform.SetParent (RowContainer);
		go1.transform.localPosition = Vector2.down * currentSpawnY;
		currentSpawnY -= 0.588f;
		desiredPosition = RowConteinerPosition + Vector2.up * currentSpawnY;
		// The row goes into the first empty slot; once slots 0 to 7 are full, they shift one left,
		// dropping the reference in slot 0, and the new row fills slot 7 onward.
		for (int i = 0; i < MasG.Length; i++) {
			if (MasG [i] == null) {
				MasG [i] = go1;
				return;
			} else {
				if (i == 7) {
					for (int x = 0; x < MasG.Length; x++) {
						if (x < 7) {
							MasG [x] = MasG [x + 1];
						} else {
							MasG [x] = go1;
						}
					}
				}
			}
		}

	}

	/// <summary>
	/// Destroys the rows in slots 0 to 5, moves the rows in slots 6 and 7 to 0 and 1, clears game
	/// over and starts a fresh turn.
	/// </summary>
	void ContinueGame()
	{
		Debug.Log ("2");
		Destroy (MasG [0]);
		Destroy (MasG [1]);
		Destroy (MasG [2]);
		Destroy (MasG [3]);
		Destroy (MasG [4]);
		Destroy (MasG [5]);
		MasG [0] = MasG [6];
		MasG [1] = MasG [7];
		MasG [6] = MasG [7] = null;
		GameMenu.isGameOver = false;
		StartGameParameter ();
	}

	/// <summary>
	/// Fires one ball every 0.2 s; with a bought special ball every tenth shot
	/// (ballsFired = 0, 10, 20...) uses its prefab.
	/// </summary>
	public IEnumerator Spawn ()
	{
		// Each ball starts at SecondPosition2, or at StartPosition when that is zero or the start
		// point, moving at speed opposite to swipeDelta as read at that shot. Bird values 1, 2 and
		// 3 pick BallPrefab2, 3 and 4 for the special shots; any other value fires only
		// BallPrefab.
		while (ballsFired < CountBall) {
			if(SecondPosition2 != StartPosition && SecondPosition2 != Vector2.zero){
				if (PlayerPrefs.GetInt ("Bird") == 1) {
					if (ballsFired % 10 == 0) {
						Transform trans = Instantiate (BallPrefab2, SecondPosition2, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					} else {
						Transform trans = Instantiate (BallPrefab, SecondPosition2, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					}
				} else if (PlayerPrefs.GetInt ("Bird") == 2) {
					if (ballsFired % 10 == 0) {
						Transform trans = Instantiate (BallPrefab3, SecondPosition2, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					} else {
						Transform trans = Instantiate (BallPrefab, SecondPosition2, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					}
				} else if (PlayerPrefs.GetInt ("Bird") == 3) {
					if (ballsFired % 10 == 0) {
						Transform trans = Instantiate (BallPrefab4, SecondPosition2, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					} else {
						Transform trans = Instantiate (BallPrefab, SecondPosition2, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					}
				} else {
					Transform trans = Instantiate (BallPrefab, SecondPosition2, Quaternion.identity);
					trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
				}
			} else {
				if (PlayerPrefs.GetInt ("Bird") == 1) {
					if (ballsFired % 10 == 0) {
						Transform trans = Instantiate (BallPrefab2, StartPosition, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					} else {
						Transform trans = Instantiate (BallPrefab, StartPosition, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					}
				} else if (PlayerPrefs.GetInt ("Bird") == 2) {
					if (ballsFired % 10 == 0) {
						Transform trans = Instantiate (BallPrefab3, StartPosition, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					} else {
						Transform trans = Instantiate (BallPrefab, StartPosition, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					}
				} else if (PlayerPrefs.GetInt ("Bird") == 3) {
					if (ballsFired % 10 == 0) {
						Transform trans = Instantiate (BallPrefab4, StartPosition, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					} else {
						Transform trans = Instantiate (BallPrefab, StartPosition, Quaternion.identity);
						trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
					}
				} else {
					Transform trans = Instantiate (BallPrefab, StartPosition, Quaternion.identity);
					trans.GetComponent<Rigidbody2D> ().velocity = -MobileInput.Instance.swipeDelta.normalized * speed;
				}
			}


			// The count feeds the remaining-balls label and ends the loop at CountBall; the wait
			// runs on scaled time.
			ballsFired++;
			yield return new WaitForSeconds (0.2f);
		}
	}
}
