/*
 * Plays a new-record banner: move() spawns its sound, slides it from x -1270 to the centre and
 * grows it to double size, then eases it back to normal size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class newRecordAI : MonoBehaviour {

    public GameObject audio_newRecord;

    private bool moveDO = false;
    private bool scaleDO = false;

    private float timeTemp;

    private float postemp_x = -1270;

    private float scaleTemp=2;
    private float scaleNow=1;

    public void move(){
        timeTemp = Time.time;

        moveDO = true;

        scaleDO = true;

        Instantiate(audio_newRecord, transform.position, Quaternion.identity);
    }

    void Start()
    {

    }
	
	// Update is called once per frame
    void Update()
    {
        if (moveDO)
        {
            postemp_x = Mathf.SmoothStep(postemp_x, 0, Time.time - timeTemp);

            transform.localPosition = new Vector2(postemp_x, 74);

            if (Mathf.Abs(postemp_x) < 0.01f)
            {
                moveDO = false;

                StartCoroutine("waitScale");
            }
        }

        if (scaleDO)
        {
            // Both eases share timeTemp, so the reset when the banner reaches double size restarts
            // the slide's easing too.
            scaleNow = Mathf.SmoothStep(scaleNow, scaleTemp, Time.time - timeTemp);



            transform.localScale = new Vector3(scaleNow, scaleNow, scaleNow);

            if (Mathf.Abs(scaleTemp - scaleNow) < 0.01f)
            {
                scaleTemp = 1;

                timeTemp = Time.time;
            }
        }
    }

    IEnumerator waitScale()
    {
        yield return new WaitForSeconds(0.5f);

        // Half a second after the slide ends, lowers the scale by one on each axis.
        transform.localScale -= Vector3.one;
    }
}
