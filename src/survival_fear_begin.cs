/*
 * A survivor that waits beginTime seconds, then starts its run animation and moves forward at one
 * unit per second. An enemy or boss trigger kills it: it stops, plays a death sound and effect,
 * and is destroyed three seconds later. playerDie lets outside code kill it the same way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class survival_fear_begin : MonoBehaviour
{
    public GameObject animatorOBJ;
    private Animator animator;
    private GameObject player;
    public float beginTime;
    private bool beginDO;
    private float speedTemp = 1f;
    public GameObject hitFX;
    private bool dieDO;
    public GameObject audio_die;
    // Use this for initialization
    void Start()
    {
        // The coroutine runs only up to its first wait here, so animator is assigned before it
        // resumes, even when beginTime is 0.
        StartCoroutine("waitBegin");
        animator = animatorOBJ.GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
    }

    IEnumerator waitBegin()
    {
        yield return new WaitForSeconds(beginTime);
        // Until this flag is set, Update leaves the survivor standing still.
        beginDO = true;
        animator.SetBool("run", true);
    }

    // Update is called once per frame
    void Update()
    {
        if (beginDO)
            transform.Translate(Vector3.forward * Time.deltaTime * speedTemp);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "enemy" || other.tag == "boss")
        {
            die();
            Object.Instantiate(hitFX, transform.position, Quaternion.identity);
        }
    }

    void die()
    {
        if (dieDO)
            return;
        Object.Instantiate(audio_die, transform.position, Quaternion.identity);
        dieDO = true;
        animator.SetBool("die", true);
        Collider myCollider = gameObject.GetComponent<Collider>();
        myCollider.enabled = false;
        Rigidbody myRigidbody = gameObject.GetComponent<Rigidbody>();
        myRigidbody.useGravity = false;
        // Zero speed is what halts movement, because Update checks beginDO, not dieDO.
        speedTemp = 0;
        StartCoroutine("waitDestroy");
    }

    IEnumerator waitDestroy()
    {
        yield return new WaitForSeconds(3f);
        Destroy(gameObject);
    }

    public void playerDie()
    {
        die();
    }
}
