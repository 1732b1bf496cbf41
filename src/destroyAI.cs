/*
 * Removes this object as soon as it touches, or is already overlapping, a trigger collider tagged
 * destroyBox.
 */
using UnityEngine;

public class destroyAI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other) {
        if (other.tag == "destroyBox")
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Same check as on entry, run on every physics step the overlap lasts.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "destroyBox")
        {
            Destroy(gameObject);
        }
    }
}
