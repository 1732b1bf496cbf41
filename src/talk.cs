/*
 * Shows a speech bubble. On start it writes a random entry of talks into the Text tagged
 * talk_text. It keeps that Text over this object's screen position every frame. After talkTime it
 * moves the Text off screen and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class talk : MonoBehaviour
{
    /// <summary>
    /// One tagged Text is looked up by every bubble, so a newer bubble rewrites and moves the line
    /// of an older one.
    /// </summary>
    private GameObject talkObj;
    private Vector3 screenPos;
    private bool talkOverDO;
    public float talkTime = 3f;
    public string[] talks;

    // Use this for initialization
    void Start()
    {
        talkObj = GameObject.FindGameObjectWithTag("talk_text");
        Text talkText = talkObj.GetComponent<Text>();
        // talks must be non-empty; the integer Range excludes its upper bound, so every index is
        // valid.
        talkText.text = talks[Random.Range(0, talks.Length)];
        StartCoroutine("waitTalk");
    }

    // Update is called once per frame
    void Update()
    {
        if (!talkOverDO)
        {
            screenPos = Camera.main.WorldToScreenPoint(transform.position);
            talkObj.transform.position = screenPos;
        }
    }

    IEnumerator waitTalk()
    {
        yield return new WaitForSeconds(talkTime);
        talkOverDO = true;
        talkObj.transform.position = new Vector2(0, -1000);
        Destroy(gameObject);
    }
}
