/*
 * Plays one of two show animations on a timer. The first one comes after five seconds of game
 * time, then one every showCD seconds; a coroutine clears both flags 0.1 s after each pick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class player_main : MonoBehaviour
{
    public GameObject animatorOBJ;
    private Animator animator;
    private float timeTemp;
    public float showCD = 5;

    // Use this for initialization
    void Start()
    {
        animator = animatorOBJ.GetComponent<Animator>();
        timeTemp = 5;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > timeTemp)
        {
            // Range(0, 10) returns 0 to 9, so 6 to 9 (four in ten) pick show01 and 0 to 5 pick
            // show02.
            if (Random.Range(0, 10) > 5)
            {
                animator.SetBool("show01", true);
                StartCoroutine("waitAni");
            }
            else
            {
                animator.SetBool("show02", true);
                StartCoroutine("waitAni");
            }

            timeTemp = Time.time + showCD;
        }
    }

    IEnumerator waitAni()
    {
        // Both flags stay true for a tenth of a second, then reset so the next tick can set one
        // again.
        yield return new WaitForSeconds(0.1f);
        animator.SetBool("show02", false);
        animator.SetBool("show01", false);
    }
}
