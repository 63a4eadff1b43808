using UnityEngine;

public class TimeTODES : MonoBehaviour {


    public float time;
	// Use this for initialization
	void Start () {
        // Lifetime set in the inspector; zero destroys at the end of the frame.
        Destroy(this.gameObject, time);
       
    }
	
}
