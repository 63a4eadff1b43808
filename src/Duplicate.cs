/*
 * Trigger that clones the ball passing through it until i reaches BallsController.CountBall, then
 * removes itself on the next entry.
 */
using UnityEngine;

public class Duplicate : MonoBehaviour {

    public Transform ball;
    public int i;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(i < BallsController.CountBall)
        {
            i++;
            Transform copy = Instantiate(ball, transform.position, Quaternion.identity);
            // The copy mirrors the incoming horizontal speed, e.g. (3, 5) becomes (-3, 5).
            copy.GetComponent<Rigidbody2D>().velocity = new Vector2(-col.GetComponent<Rigidbody2D>().velocity.x, col.GetComponent<Rigidbody2D>().velocity.y);

        } else
        {
            Destroy(this.gameObject);
        }
      
       
    }
}
