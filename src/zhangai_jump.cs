/*
 * Jump pad: anything tagged Player, survival or survival_fear that enters its trigger gets an
 * upward force of forceCount.
 */
using UnityEngine;

public class zhangai_jump : MonoBehaviour
{
    public float forceCount = 100f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player"
            || other.tag == "survival"
            || other.tag == "survival_fear")
        {
            // Those objects need a Rigidbody; AddForce uses the default Force mode, so the lift
            // depends on the body's mass.
            Rigidbody rigid = other.gameObject.GetComponent<Rigidbody>();
            rigid.AddForce(Vector3.up * forceCount);
        }
    }
}
