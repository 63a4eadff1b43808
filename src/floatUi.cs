using UnityEngine;
using UnityEngine.UI;

public class floatUi : MonoBehaviour {

    public float i;
    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Divides by ten on each Space press and logs the result.
            i = i / 10;
            Debug.Log(i);
        }

	}
}
