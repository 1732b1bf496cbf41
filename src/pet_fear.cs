/*
 * Moves the object along its own forward direction at two units per second, independent of frame
 * rate.
 */
using UnityEngine;

public class pet_fear : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * 2f);
    }
}
