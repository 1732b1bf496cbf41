/*
 * Slides a banner in from x -610 to -237 when move() is called, playing its own AudioSource, holds
 * it three seconds, then slides it back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Image_newrecord : MonoBehaviour {

    //播放状态的控制, 播放声音

    private bool moveDO=false;
    private bool moveBackDO=false;

    private float timeTemp;

    private float postemp_x=-610;

    private float target = -237;

    public void move()
    {
        timeTemp = Time.time;

        moveDO = true;

        target = -237;

        AudioSource myAudioSource = gameObject.GetComponent<AudioSource>();

        myAudioSource.Play();
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
        if(moveDO || moveBackDO)
        {
            // target is -237 on the way in, set by move, and switched to -610 by waitShow; more
            // than one second of elapsed time pins the value to the target.
            postemp_x = Mathf.SmoothStep(postemp_x, target, Time.time - timeTemp);

            transform.localPosition = new Vector2(postemp_x, transform.localPosition.y);

            // Arriving in view starts the hold timer; arriving back off-screen ends all movement.
            if(Mathf.Abs(postemp_x-(-237)) < 0.01f)
            {
                moveDO = false;

                StartCoroutine("waitShow");
            }else if(Mathf.Abs(postemp_x - (-610)) < 0.01f)
            {
                moveBackDO = false;
            }
        }
	}

    IEnumerator waitShow()
    {
        yield return new WaitForSeconds(3f);

        timeTemp = Time.time;
        moveBackDO = true;
        target = -610;
    }
}
