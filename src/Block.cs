/*
 * Tracks a block's hit points, shows them as text and as a colour, and replaces the block with the
 * des effect once they reach zero. MyHP starts from the shared BallsController.Score and is
 * lowered from outside, for example by Laser. Every collision plays a short scale pulse and the
 * block sound. A block that sinks to y -1.6 raises the shared GameMenu.isGameOver flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Block : MonoBehaviour
{
    public int MyHP;
    public TextMesh text;
    public GameObject des;
    bool isTransf;

    void Start()
    {
        isTransf = false;
        // Random.Range with ints excludes the upper bound, so this is exactly Score, e.g. Score 7
        // gives 7; Score 0 or less is raised to 1.
        MyHP = Random.Range(BallsController.Score, BallsController.Score + 1);
        if (MyHP <= 0)
        {
            MyHP = 1;
        }
    }

    void Update()
    {
        if (MyHP <= 0)
        {
            Instantiate(des, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }

        text.text = MyHP.ToString();


        if (MyHP < 14)
        {
            // Each band moves one colour channel by 0.05 per hit point, e.g. MyHP 10 gives (0.5,
            // 1, 0) and MyHP 20 gives (1, 0.7, 0).
            var j = MyHP / 100f * 5f;
            GetComponent<SpriteRenderer>().color = new Color(j , 1, 0);
        }
        else if (MyHP > 13 && MyHP < 35)
        {
            var j = (MyHP - 14) / 100f * 5f;
            GetComponent<SpriteRenderer>().color = new Color(1, 1-j, 0);
        }
        else if (MyHP > 34 && MyHP < 54)
        {
            var j = (MyHP - 33) / 100f * 5f; 
            GetComponent<SpriteRenderer>().color = new Color(1, 0, 0 + j);
        }
        else if (MyHP > 53 && MyHP < 74)
        {
            var j = (MyHP - 53) / 100f * 5f;
            GetComponent<SpriteRenderer>().color = new Color(1 - j, 0, 1);
        }
        else if (MyHP > 73 && MyHP < 94)
        {
            var j = (MyHP - 73) / 100f * 5f;
            GetComponent<SpriteRenderer>().color = new Color(0, 0 + j, 1);
        }
        else
        {
            GetComponent<SpriteRenderer>().color = new Color(0, 1, 1);
        }



       
        // isTransf latches, so this block sets the game-over flag only once.
        if (!isTransf)
        {
            if (gameObject.transform.position.y <= -1.6f)
            {
                GameMenu.isGameOver = true;
                isTransf = true;
            }
        }
    }

    /// <summary>
    /// Keeps the sign of the x scale, so a mirrored block stays mirrored while it pulses.
    /// </summary>
    IEnumerator ScaleThis()
    {

        if (transform.localScale.x > 0)
        {
            transform.localScale = new Vector3(1.1f, 1.1f, 1f);
            yield return new WaitForSeconds(0.02f);
            transform.localScale = new Vector3(1, 1, 1);

        }
        else
        {
            transform.localScale = new Vector3(-1.1f, 1.1f, 1f);
            yield return new WaitForSeconds(0.02f);
            transform.localScale = new Vector3(-1, 1, 1);
        }

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        StartCoroutine(ScaleThis());
        Camera.main.GetComponent<AudioPlaySound>().PlayBlockTuk();
    }
}
