/*
 * Turns presses of mouse button 0 into tap, release and hold flags plus a drag offset, only while
 * BallsController.isStart is false. Instance finds the component in the scene on first use and
 * caches it.
 */
using UnityEngine;

public class MobileInput : MonoBehaviour {
	public bool tap, release, hold;
	public Vector2 swipeDelta;
    Vector2 initialPosition;
    static MobileInput instance;

	void Update(){

        // tap and release last one frame, because they are cleared at the start of every Update.
        release = tap = false;
        if (!BallsController.isStart)
        {
            if (Input.GetMouseButtonDown(0))
            {
                initialPosition = Input.mousePosition;
                hold = tap = true;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                release = true;
                hold = false;
            }
            if (hold)
            {

                // Offset from the press point, e.g. pressed at (100, 200) and now at (130, 150)
                // gives (30, -50).
                swipeDelta = (Vector2)Input.mousePosition - initialPosition;

            }
        }
 
	}

    public static MobileInput Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<MobileInput>();
            }
            return instance;
        }
    }
}
