/*
 * A rescuable survivor. A speech bubble appears once the player comes within four units on Z. It
 * starts following when the player's trigger leaves it, and while following it trails the player's
 * Z. Every goldAddCD seconds it spawns a small gold effect, credits the player and sometimes
 * chats. An enemy or boss kills it with sound and effect, and it is destroyed three seconds later.
 * A destroyBox removes it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class survival : MonoBehaviour
{
    private GameObject player;
    public GameObject animatorOBJ;
    private Animator animator;
    public float smoothTime = 0.3f;
    /// <summary>
    /// Follow offset: the survivor aims 0.1 units behind the player on Z.
    /// </summary>
    float dist = -0.1f;
    float zVelocity;
    public GameObject gold;
    private bool goldDO;
    /// <summary>
    /// Time the next gold tick is due; it starts at 0, so the first tick fires on the first
    /// following frame.
    /// </summary>
    private float timeTemp;
    public float goldAddCD = 0.5f;
    private bool followDO;
    private bool talkDO;
    public GameObject talk;
    public GameObject talk_follow;
    public GameObject talk_liaotian;
    public GameObject hitFX;
    private bool dieDO;
    public GameObject audio_die;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        animator = animatorOBJ.GetComponent<Animator>();
        // Each survivor gets its own lag between 0.1 and 0.4 s, so a group trails at different
        // distances.
        smoothTime = Random.Range(0.1f, 0.4f);
    }

    // Update is called once per frame
    void Update()
    {
        if (!talkDO)
        {
            // Fires once, when the survivor is less than 4 units ahead of the player on Z; it also
            // holds once the player has passed it.
            if (transform.position.z - player.transform.position.z < 4)
            {
                GameObject talkTemp = Object.Instantiate(talk, transform.position, Quaternion.identity);
                // World X is set to 0 and Y to 0.6 above the survivor before parenting, and the
                // bubble then moves with the survivor.
                talkTemp.transform.position = new Vector3(0, transform.position.y + 0.6f, transform.position.z);
                talkTemp.transform.parent = transform;
                talkDO = true;
            }
        }

        if (!followDO || dieDO)
            return;

        // Only Z is smoothed; X and Y are left to physics once following turns gravity on.
        float newPositionZ = Mathf.SmoothDamp(transform.position.z, player.transform.position.z + dist, ref zVelocity, smoothTime);
        transform.position = new Vector3(transform.position.x, transform.position.y, newPositionZ);

        if (Time.time > timeTemp)
        {
            timeTemp = Time.time + goldAddCD;
            //吃金币呀增加ap
            GameObject goldTemp = GameObject.Instantiate(gold, transform.position, Quaternion.identity);
            goldTemp.transform.position += new Vector3(0, 0.5f, 0);
            goldTemp.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            //player吃了金币啦啦啦啦啦啦
            control controlAI = player.GetComponent<control>();
            controlAI.survivalGoldAdd();

            //随机说话
            if (Random.Range(0, 100) > 90)
            {
                GameObject talkTemp = Object.Instantiate(talk_liaotian, transform.position, Quaternion.identity);
                talkTemp.transform.position = new Vector3(0, transform.position.y + 0.6f, transform.position.z);
                talkTemp.transform.parent = transform;
            }
        }
    }

    public void slow()
    {
        animator.SetBool("slow", true);
    }

    public void fast()
    {
        animator.SetBool("fast", true);
    }

    public void slowOff()
    {
        animator.SetBool("slow", false);
    }

    public void fastOff()
    {
        animator.SetBool("fast", false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "enemy" || other.tag == "boss")
        {
            // The death path disables this collider, so later triggers stop arriving.
            die();
            Object.Instantiate(hitFX, transform.position, Quaternion.identity);
        }
        else if (other.tag == "destroyBox")
        {
            // Removes the survivor at once, skipping the death sound, animation and three-second
            // delay.
            Destroy(gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Following begins when the player's trigger leaves this one, not when it enters.
        if (other.tag == "Player")
        {
            animator.SetBool("run", true);
            followDO = true;
            Collider myCollider = gameObject.GetComponent<Collider>();
            // With the trigger off and gravity on, the survivor becomes a solid physics body from
            // here on.
            myCollider.isTrigger = false;
            Rigidbody myRigidbody = gameObject.GetComponent<Rigidbody>();
            myRigidbody.useGravity = true;
            GameObject talkTemp = Object.Instantiate(talk_follow, transform.position, Quaternion.identity);
            // Unlike the proximity bubble, this one sits at a fixed world height of 0.6, not
            // relative to the survivor.
            talkTemp.transform.position = new Vector3(0, 0.6f, transform.position.z);
            talkTemp.transform.parent = transform;
                
        }
    }

    void die()
    {
        // Repeated hits or a later playerDie return here without replaying sound, animation or
        // destruction.
        if (dieDO)
        {
            return;
        }

        Object.Instantiate(audio_die, transform.position, Quaternion.identity);

        dieDO = true;
        animator.SetBool("die", true);
        Collider myCollider = gameObject.GetComponent<Collider>();
        myCollider.enabled = false;
        Rigidbody myRigidbody = gameObject.GetComponent<Rigidbody>();
        // With the collider disabled, turning gravity off keeps the body from dropping through the
        // ground during the death animation.
        myRigidbody.useGravity = false;
        StartCoroutine("waitDestroy");
    }

    IEnumerator waitDestroy()
    {
        yield return new WaitForSeconds(3f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Lets outside code kill the survivor through the same guarded path.
    /// </summary>
    public void playerDie()
    {
        die();
    }
}
