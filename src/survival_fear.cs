/*
 * A fleeing survivor that runs forward on its own. It speeds up to 1.8 once the player is within
 * two units on Z. On the player's first touch it hides its gold marker, spawns gold, credits the
 * player and speeds up to 2.5. An enemy or boss kills it once; death stops it, hides the marker,
 * blocks the reward and destroys it three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class survival_fear : MonoBehaviour
{
    public GameObject animatorOBJ;
    private Animator animator;
    private GameObject player;
    public GameObject goldUp;
    public float beginTime;
    private bool speedUpDO;
    /// <summary>
    /// Multiplier on a forward speed of one unit per second; death sets it to 0.
    /// </summary>
    private float speedTemp = 1f;
    public GameObject hitFX;
    private bool dieDO;
    public GameObject gold;
    private bool goldGetDO;
    public GameObject audio_die;
    // Use this for initialization
    void Start()
    {
        animator = animatorOBJ.GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");

        animator.SetBool("run",true);
    }

    // Update is called once per frame
    void Update()
    {
        if (dieDO)
            return;

        // Runs only once; distance is measured along Z, so it also holds once the player is past.
        if (transform.position.z - player.transform.position.z < 2 && !speedUpDO)
        {
            speedTemp = 1.8f;
            speedUpDO = true;
        }

        // Translate moves along the object's own forward axis.
        transform.Translate(Vector3.forward * Time.deltaTime * speedTemp);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "enemy" || other.tag == "boss")
        {
            die();
            Object.Instantiate(hitFX, transform.position, Quaternion.identity);
        }
        else if (other.tag == "Player" && !goldGetDO)
        {
            // goldGetDO makes this reward a one-time event; die sets it too, so a dead survivor
            // pays nothing.
            goldUp.SetActive(false);
            //吃金币
            GameObject.Instantiate(gold, transform.position, Quaternion.identity).transform.position += new Vector3(0, 0.5f, 0);
            //player吃了金币啦啦啦啦啦啦
            control controlAI = player.GetComponent<control>();
            // Requires a control component on the player.
            controlAI.survival_fearGoldAdd();
            goldGetDO = true;
            speedTemp = 2.5f;
        }
    }

    void die()
    {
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
        myRigidbody.useGravity = false;
        // Zero speed stops the per-frame Translate, though Update already returns once dieDO is
        // set.
        speedTemp = 0;
        StartCoroutine("waitDestroy");
        goldUp.SetActive(false);
        goldGetDO = true;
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
