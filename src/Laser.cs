/*
 * Laser beam that stretches along one axis after it spawns and takes one hit point from each
 * object tagged Block that enters its trigger, playing the block sound each time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Laser : MonoBehaviour
{

    public int lasCount;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(ScaleThis());
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Block")
        {
            coll.gameObject.GetComponent<Block>().MyHP--;
            Camera.main.GetComponent<AudioPlaySound>().PlayBlockTuk();
        }
    }

    IEnumerator ScaleThis()
    {

        // Thirty steps of 0.1 add 3 to the scale; each wait resumes on a later frame, so the
        // growth spans at least thirty frames.
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(0.001f);
            // lasCount picks the axis: 1 grows y, 2 grows x, and any other value leaves the scale
            // unchanged.
            if (lasCount == 1)
            {
                transform.localScale = new Vector3(1, transform.localScale.y + 0.1f, 1f);
            }
            else if(lasCount == 2)
            {
                transform.localScale = new Vector3(transform.localScale.x + 0.1f, 1, 1);
            }
        }


    }

}
