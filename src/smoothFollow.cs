/*
 * Follows a target by easing its own Y and Z toward the target's with SmoothDamp, while keeping
 * its own X. It moves only after begin and before over, and over also stops the AudioSource on the
 * same object.
 */
using UnityEngine;

public class smoothFollow : MonoBehaviour
{
    public float smoothTime = 0.3f;
    public Transform target;
    /// <summary>
    /// Per-axis velocities that SmoothDamp updates by reference; they must persist between frames
    /// for the easing to stay smooth.
    /// </summary>
    float yVelocity;
    float zVelocity;

    private bool beginDO;
    private bool overDO;

    public void begin()
    {
        beginDO = true;
    }

    public void over()
    {
        overDO = true;
        // Requires an AudioSource on this GameObject.
        AudioSource source = gameObject.GetComponent<AudioSource>();
        source.Stop();
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //target为空的时候不执行
        if (!target || !beginDO || overDO)
            return;

        float newPositionZ = Mathf.SmoothDamp(transform.position.z, target.position.z, ref zVelocity, smoothTime);
        float newPositionY = Mathf.SmoothDamp(transform.position.y, target.position.y, ref yVelocity, smoothTime);
        transform.position = new Vector3(transform.position.x, newPositionY, newPositionZ);
    }
}
