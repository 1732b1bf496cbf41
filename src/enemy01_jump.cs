/*
 * Makes an object bob up and down by easing its height toward a target and flipping that target at
 * the top and bottom.
 */
using UnityEngine;

public class enemy01_jump : MonoBehaviour {

    float yVelocity;//速度
    public float speed = 2;
    public float smoothTime = 0.3f;//平滑度
    private float target = 2.2f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        float newPosY = Mathf.SmoothDamp(transform.position.y, target, ref yVelocity, smoothTime);
        transform.position = new Vector3(transform.position.x, newPosY, transform.position.z);

        // The switch points sit inside the targets (2 below 2.2 and 2.1, 0.1 above 0) because
        // SmoothDamp only approaches its target and never quite reaches it.
        if (transform.position.y > 2)
        {
            target = 0;//定位vector的值为0
        }
        else if (transform.position.y < 0.1f)
        {
            target = 2.1f;
        }
    }
}
