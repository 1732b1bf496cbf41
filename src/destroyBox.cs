/*
 * Pins this object to the assigned player's position every frame; player must be set.
 */
using UnityEngine;

public class destroyBox : MonoBehaviour {

    public Transform player;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = player.position;
	}
}
