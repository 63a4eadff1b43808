/*
 * Fills one freshly spawned row of slots. Each Blocks entry is kept or hidden at random, and mas
 * marks each slot as taken (1) or free (0). After the last block, a free slot gets a ball, then
 * another gets a coin, and Score may add a gift, a laser pickup or a duplicator. Each placement is
 * guarded by a FindSets* method that checks for a free slot, then its Set* method retries random
 * slots recursively until it hits one. The row destroys itself once it falls below y -3.
 */
using UnityEngine;

public class RowController : MonoBehaviour {

    public GameObject[] Blocks, balls, coins, Gifts, Lasers,Duplicate;
    /// <summary>
    /// Slot occupancy for the seven row positions: 1 means taken by a block or a placed item.
    /// </summary>
    public int[] mas = new int[7] ;
    public int[] mas2;
    public bool GiftGanerate, LaserGanerate, DupGanerate ;

    void Start()
    {
        SetBlok();
    }

    void SetBlok()
    {
            for (int i = 0; i < Blocks.Length; i++)
            {
            // Easy mode keeps a block with 3 in 10 odds, hard mode with 5 in 10 after Score 20,
            // and 4 in 10 before that.
            if (PlayerPrefs.GetInt("EasyHard") == 0)
            {
                    int a = Random.Range(0, 10);
                    if (a >= 7)
                    {
                        Blocks[i].SetActive(true);
                        mas[i] = 1;
                    }
                    else
                    {
                        Blocks[i].SetActive(false);
                        mas[i] = 0;
                        // The hidden slot is also cleared in Blocks, so later code sees null
                        // there.
                        Blocks[i] = null;
                    }
            }
            else if (BallsController.Score > 20)
            {
                int a = Random.Range(0, 2);
                if (a == 1)
                {
                    Blocks[i].SetActive(true);
                    mas[i] = 1;
                }
                else
                {
                    Blocks[i].SetActive(false);
                    mas[i] = 0;
                    Blocks[i] = null;
                }
            }
            else
            {
                
                    int a = Random.Range(0, 10);
                    if (a >= 6)
                    {
                        Blocks[i].SetActive(true);
                        mas[i] = 1;
                    }
                    else
                    {
                        Blocks[i].SetActive(false);
                        mas[i] = 0;
                        Blocks[i] = null;
                    }
            }

                    // After slot 6 is decided, the row moves on to placing items; this assumes
                    // exactly seven blocks.
                    if (i == 6)
                    {
                        FindSets();
                    }
                
            }
       }

    /// <summary>
    /// Enters SetBall only when at least one slot is free; otherwise the random retries would never
    /// end.
    /// </summary>
    void FindSets()
    {
        

            for (int a = 0; a < Blocks.Length; a++)
            {
                if (mas[a] == 0 )
                {
                        SetBall();
                       
                    return;
                }
            }        
    }

    void FindSets2()
    {
        for (int i = 0; i < Blocks.Length; i++)
        {
            if (mas[i] == 0  )
            { 
                SetCoin();
                return;
            }
        }
    }

    void FindSetsGift()
    {
        for (int i = 0; i < Blocks.Length; i++)
        {
            if (mas[i] == 0)
            {
                SetGift();
                return;
            }
        }
    }

    void FindSetsLasers()
    {
        for (int i = 0; i < Blocks.Length; i++)
        {
            if (mas[i] == 0)
            {
                SetLasers();
                return;
            }
        }
    }

    void FindSetsDup()
    {
        for (int i = 0; i < Blocks.Length; i++)
        {
            if (mas[i] == 0)
            {
                SetDup();
                return;
            }
        }
    }

   

    /// <summary>
    /// Retries random slots until it finds a free one; with one of seven slots free, that takes
    /// seven tries on average.
    /// </summary>
    void SetGift()
    {
        int a = Random.Range(0, Blocks.Length);
        
        if (mas[a] == 1)
        {
            SetGift();
        }
        else if(BallsController.Score > 1)
        {
            mas[a] = 1;
            Gifts[a].SetActive(true);
        }
    }

    /// <summary>
    /// Unlike the other placements, this leaves mas unchanged, so a later placement can pick the
    /// same slot.
    /// </summary>
    void SetDup()
    {
        int a = Random.Range(0, Blocks.Length);
        if (mas[a] == 1)
        {
            SetDup();
        }
        else if (BallsController.Score > 1)
        {
            Duplicate[a].SetActive(true);
        }
    }

    void SetLasers()
    {
        int a = Random.Range(0, Blocks.Length);
        if (mas[a] == 1)
        {
            SetLasers();
        }
        else if (BallsController.Score > 1)
        {
            mas[a] = 1;
            Lasers[a].SetActive(true);
        }
    }

    /// <summary>
    /// With Score 60, 60 % 15 and 60 % 20 are both 0, so a gift and a laser follow; 60 % 7 is 4, so
    /// no duplicator.
    /// </summary>
    void SetCoin()
    {
        int a = Random.Range(0, Blocks.Length);
        
        if (mas[a] == 1)
        {
            SetCoin();
        }
        else if (BallsController.Score > 1)
        {
            mas[a] = 1;
            coins[a].SetActive(true);
            if (BallsController.Score % 15 == 0)
            {
                FindSetsGift();
            }
            if (BallsController.Score % 20 == 0)
            {
                FindSetsLasers();
            }
            if (BallsController.Score % 7 == 0)
            {
                FindSetsDup();
            }

        }
        
    }
   
    /// <summary>
    /// Below Score 2, no ball is placed, so the coin and the other items are skipped too.
    /// </summary>
    void SetBall()
    {
        int a = Random.Range(0, Blocks.Length);
        if (mas[a] == 1)
        {
            SetBall();
        }
        else if (BallsController.Score > 1)
        {
            mas[a] = 1;
            balls[a].SetActive(true);
            FindSets2();
        }


    }


  


    void FixedUpdate()
    {
        if (gameObject.transform.position.y < -3)
        {
            Destroy(this.gameObject);
        }
    }
}
