/*
 * Spins the object about its own x axis at speedRotate degrees per second, reversed; zero leaves
 * it still.
 */
using UnityEngine;

public class enemy03_rotate : MonoBehaviour {

    public float speedRotate = 0;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.right * Time.deltaTime * -speedRotate);
	}
}
