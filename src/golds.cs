/*
 * Spawns four coins at this object's position on start, a fifth of a second apart, and has each
 * coin randomize itself through its golds() method.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class golds : MonoBehaviour {

    //生成金币
    public GameObject gold;
    private float num;
    private string waitGoldName;

	// Use this for initialization
	void Start () {

        // Each coroutine is started by the name waitGold plus the counter (a float 0 prints as 0),
        // so the four matching methods must exist. StartCoroutine runs a body up to its first
        // yield at once, so each coroutine reads num before the next pass changes it: delays of 0,
        // 0.2, 0.4 and 0.6 seconds.
        for(float i = 0; i < 4; i++)
        {
            waitGoldName = "waitGold"+i;
            num = i / 5;
            StartCoroutine(waitGoldName);
        }
	}
	
	IEnumerator waitGold0()
    {
        //延时生命周期
        yield return new WaitForSeconds(num);
        
        GameObject gold_Clone = Instantiate(gold, this.transform.position, Quaternion.identity);

        // The gold prefab must carry a gold component, or the next call throws.
        gold goldAI = gold_Clone.GetComponent<gold>();

        goldAI.golds();
    }

    IEnumerator waitGold1()
    {
        //延时生命周期
        yield return new WaitForSeconds(num);

        GameObject gold_Clone = Instantiate(gold, this.transform.position, Quaternion.identity);

        gold goldAI = gold_Clone.GetComponent<gold>();

        goldAI.golds();
    }

    IEnumerator waitGold2()
    {
        //延时生命周期
        yield return new WaitForSeconds(num);

        GameObject gold_Clone = Instantiate(gold, this.transform.position, Quaternion.identity);

        gold goldAI = gold_Clone.GetComponent<gold>();

        goldAI.golds();
    }

    IEnumerator waitGold3()
    {
        //延时生命周期
        yield return new WaitForSeconds(num);

        GameObject gold_Clone = Instantiate(gold, this.transform.position, Quaternion.identity);

        gold goldAI = gold_Clone.GetComponent<gold>();

        goldAI.golds();
    }
    // Update is called once per frame
    void Update () {
		
	}
}
