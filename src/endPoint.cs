/*
 * Spawns the endPointDestroy prefab at its own position on start, and removes itself once a
 * collider tagged Player enters its trigger.
 */
using UnityEngine;

public class endPoint : MonoBehaviour {

    public GameObject endPointDestroy;
    // Use this for initialization

	void Start () {
        Instantiate(endPointDestroy, transform.position, Quaternion.identity);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player") { 
            Destroy(gameObject);
        }
    }
}
