/*
 * Animates a UI banner: move() snaps it to (0, 24), spawns the record sound and shrinks it from
 * double size to normal, and half a second after that settles it starts sliding right toward x
 * 643.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class image_go : MonoBehaviour {

    public GameObject audio_newRecord;

    private bool moveDO = false;
    private bool scaleDO = false;

    private float timeTemp;

    private float postemp_x = 0;

    private float scaleTemp = 1;
    private float scaleNow = 2;

    public void move()
    {
        timeTemp = Time.time;

        scaleDO = true;

        transform.localPosition = new Vector2(0, 24);

        Instantiate(audio_newRecord, transform.position, Quaternion.identity);
    }

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (moveDO)
        {
            // SmoothStep clamps its third argument to 0..1, so with elapsed seconds there each
            // ease reaches its target about one second after timeTemp.
            postemp_x = Mathf.SmoothStep(postemp_x, 643, Time.time - timeTemp);

            transform.localPosition = new Vector2(postemp_x, 24);

            if (Mathf.Abs(postemp_x - 643) < 0.01f)
            {
                moveDO = false;
            }
        }

        if (scaleDO)
        {
            scaleNow = Mathf.SmoothStep(scaleNow, scaleTemp, Time.time - timeTemp);

            

            transform. localScale = new Vector3(scaleNow, scaleNow, scaleNow);

            // Handing off to waitScale only after the shrink ends keeps the two steps in order.
            if(Mathf.Abs(scaleTemp - scaleNow)<0.01f){
                scaleDO = false;
                StartCoroutine("waitScale");
            }
        }
    }

    IEnumerator waitScale()
    {
        yield return new WaitForSeconds(0.5f);

        moveDO = true;
        timeTemp = Time.time;
    }
}
