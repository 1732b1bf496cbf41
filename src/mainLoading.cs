/*
 * Shows a loading percentage that climbs by random steps at random intervals, then loads scene00.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainLoading : MonoBehaviour {

    private float CD;
    private float timeTemp;
    private int num;

    public Text loadText;

    private bool overDO = false;
    // Use this for initialization
    void Start()
    {

    }
    
    IEnumerator waitScene()
    {
        yield return new WaitForSeconds(0.2f);

        SceneManager.LoadScene("scene00");
    }
    
    // Update is called once per frame
    void Update () {

        if (Time.time > timeTemp && overDO == false)
        {
            // The int range excludes 10, so each tick adds 2 to 9, and reaching 100% takes 12 to
            // 50 ticks.
            num = num + Random.Range(2, 10);

            if(num > 100 || num == 100)
            {
                num = 100;

            }
            loadText.text = "加载中  " + num + "%";

            if(num == 100)
            {
                // Stops further ticks, so the scene load starts only once.
                overDO = true;

                StartCoroutine("waitScene");
            }

            CD = Random.Range(0.03f, 0.3f);
            
            // timeTemp starts at 0, so the first tick comes on the first frame.
            timeTemp = Time.time + CD;
        }
    }
}
