/*
 * Runs a splash sequence. After timeToSplash seconds it shows img and fades it in with the White
 * coroutine. Once the alpha passes 0.99, a second timer starts, and two seconds later the scene at
 * build index 1 loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashToNextLVL : MonoBehaviour
{

    public GameObject img;
    public float i, time, time2, timeToSplash;
    public bool startTimer = true, startTimer2;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (startTimer)
        {
            // Time.deltaTime makes both timers count seconds rather than frames.
            time += 1 * Time.deltaTime;
            if (time > timeToSplash)
            {
                time = 0;
                img.SetActive(true);
                StartCoroutine(White());
                // Clearing the flag starts the fade only once.
                startTimer = false;
            }
        }

        if (startTimer2)
        {
            time2 += 1 * Time.deltaTime;
            if(time2 > 2)
            {
                Application.LoadLevel(1);
            }
        }

    }

   

 

   IEnumerator White()
    {
        while (img.GetComponent<UnityEngine.UI.Image>().color.a < 1)
        {
            yield return new WaitForEndOfFrame();

            // Alpha climbs 0.02 per frame, so starting from 0 the fade takes about fifty frames.
            i += 0.02f;
            img.GetComponent<UnityEngine.UI.Image>().color = new Color(255, 255, 255, i);
            // Summing 0.02 may not land exactly on 1, so the 0.99 threshold ends the loop either
            // way.
            if (img.GetComponent<UnityEngine.UI.Image>().color.a > 0.99f)
            {
                startTimer2 = true;
                break;

            }

        }

    }
}
