/*
 * Destroys its object exist_Time seconds after Start, using a coroutine so no per-frame timing is
 * needed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class existTime : MonoBehaviour
{

    public float exist_Time = 2f;
    // Use this for initialization

    void Start()
    {
        StartCoroutine(waitExist());
    }

    IEnumerator waitExist()
    {
        // Counts scaled time, so a timeScale of 0 holds the object in place.
        yield return new WaitForSeconds(exist_Time);

        Destroy(gameObject);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
