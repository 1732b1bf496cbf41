/*
 * Drives a timing slider for the rating bar. begin shows the panel, places the marker line and
 * fills the slider from 0 toward 1 over timeGood seconds, in 0.02 s steps. stop halts the fill and
 * moves the panel off screen half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class slider_pingjia : MonoBehaviour
{
    public Transform line;
    public Slider timeUI;
    public float timePerfect;
    public float timeGood;

    private bool beginDO;
    private float timeTempUI;
    private float timeTemp;
    private float timeUpCD = 0.02f;

    // Use this for initialization
    void Start()
    {

    }

    public void begin()
    {
        timeTemp = Time.time;
        timeUI.value = 0;
        timeTempUI = Time.time + timeUpCD;
        beginDO = true;
        transform.localPosition = new Vector2(0, 21);
        // Maps timePerfect onto a bar 200 units wide centred on 0; e.g. timePerfect 1 and timeGood
        // 2 put the line at x = 0.
        line.localPosition = new Vector2(timePerfect / timeGood * 200 - 100, 0);
    }

    public void stop()
    {
        beginDO = false;
        StartCoroutine("waitDisplay");
    }

    IEnumerator waitDisplay()
    {
        yield return new WaitForSeconds(0.5f);
        this.transform.localPosition = new Vector2(0, -300);
    }

    // Update is called once per frame
    void Update()
    {
        if (beginDO && Time.time > timeTempUI)
        {
            // Once the value reaches 1 the fill stops itself until begin is called again.
            if (timeUI.value == 1 || timeUI.value > 1)
            {
                beginDO = false;
            }
            else
            {
                // Elapsed time as a fraction of timeGood; e.g. 0.5 s into a 2 s window gives 0.25.
                timeUI.value = (Time.time - timeTemp) / timeGood;
                timeTempUI = Time.time + timeUpCD;

            }
        }
    }
}
