/*
 * Shows the opening screen for exist_Time seconds, then loads the scene named sceneLoading, which
 * must be in the build settings.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;


public class logo_OBVILIX : MonoBehaviour {

    public float exist_Time = 2f;
    // Use this for initialization
    void Start () {

        StartCoroutine(waitExist());
    }
	
    IEnumerator waitExist()
    {
        yield return new WaitForSeconds(exist_Time);

        SceneManager.LoadScene("sceneLoading");
    }


    // Update is called once per frame
    void Update () {
		
	}
}
