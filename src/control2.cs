/*
 * A keyboard controller. W and S set a target speed (forward, or backward at half), and the actual
 * speed eases toward it each frame. A and D turn only while no move key is held. J dashes for
 * rushTime seconds. K, when an "obj" is near, spawns the survival prefabs. die freezes all input
 * and movement, hit asks the camera to jump, and touching an enemy spawns a hit effect and sends
 * it hit_HP.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class control2 : MonoBehaviour
{
    public float speed = 0.2f;
    public float turnAngel = 1;
    private float speedTemp;
    private bool moveDO;

    public GameObject[] survival;
    float speedNow;
    public float distObj;
    float timeTemp;
    private bool rushDO;
    public float speedRush = 10f;
    public float rushTime = 0.2f;
    GameObject obj;

    private bool gameOverDO;
    public float atkHitCount;
    public GameObject hitFX;

    void Start()
    {
        speedTemp = speed;

    }

    void Update()
    {
        if (!gameOverDO)
        {
            // SmoothStep clamps t to 0..1, so a new target is reached one second after timeTemp.
            // Because speedNow is fed back in, it also moves ahead each frame: at t = 0.5 it lands
            // halfway from its current value.
            speedNow = Mathf.SmoothStep(speedNow, speedTemp, Time.time - timeTemp);
            transform.Translate(Vector3.forward * Time.deltaTime * speedNow);

            // Turning is locked while W or S is held.
            if (!moveDO)
            {
                if (Input.GetKey(KeyCode.A))
                {
                    transform.eulerAngles -= new Vector3(0, turnAngel, 0);
                }
                else if (Input.GetKey(KeyCode.D))
                {
                    transform.eulerAngles += new Vector3(0, turnAngel, 0);
                }
            }
            if (Input.GetKeyDown(KeyCode.W))
            {
                if (!rushDO)
                {
                    speedTemp = speed;
                }

                timeTemp = Time.time;
                moveDO = true;
            }
            else if (Input.GetKeyUp(KeyCode.W))
            {
                speedTemp = 0;
                timeTemp = Time.time;
                moveDO = false;
            }

            else if (Input.GetKeyDown(KeyCode.S))
            {
                if (!rushDO)
                {
                    // Backward runs at half speed: with speed 0.2 the target is -0.1.
                    speedTemp = -speed/2;
                }
                timeTemp = Time.time;
                moveDO = true;
            }
            else if (Input.GetKeyUp(KeyCode.S))
            {
                speedTemp = 0;
                timeTemp = Time.time;
                moveDO = false;
            }
            if (Input.GetKeyDown(KeyCode.K))
            {
                StartCoroutine("waitCreate");
            }
            else if (Input.GetKeyDown(KeyCode.J))
            {
                // timeTemp is not reset here, so if the last key change was over a second ago, t
                // is already 1 and the speed jumps straight to speedRush.
                speedTemp = speedRush;
                rushDO = true;
                StartCoroutine("waitRush");
            }
        }
    }

    IEnumerator waitRush()
    {
        yield return new WaitForSeconds(rushTime);

        if (moveDO)
        {
            // A held S goes back to the backward target, a held W to speed.
            if (Input.GetKey(KeyCode.S))
            {
                speedTemp = -speed / 2;
            }
            else
            {
                speedTemp = speed;
            }
        }
        else
        {
            speedTemp = 0;
        }
        // Resetting timeTemp then eases the drop from the dash over one second.
        timeTemp = Time.time;
        rushDO = false;
    }

    IEnumerator waitCreate()
    {
        yield return new WaitForSeconds(0.1f);
        obj = FindClosestObj();
        if (obj)
        {
            if(Vector3.Distance(this.transform.position, obj.transform.position) < distObj)
            {
                // Spawning happens only while no "survival"-tagged object exists, which keeps a
                // second group from appearing.
                GameObject animal = GameObject.FindGameObjectWithTag("survival");
                if(animal == null)
                {
                    for (int i = 0; i < survival.Length; i++)
                    {
                        // Each prefab is created at the player's position and facing.
                        Instantiate(survival[i], this.transform.position, this.transform.rotation);
                    }
                }
            }
        }
    }

    public void hit()
    {
        // Requires an object tagged MainCamera; the message is ignored if it has no camera_jump
        // method.
        GameObject cameraOBJ = GameObject.FindGameObjectWithTag("MainCamera");
        cameraOBJ.SendMessage("camera_jump", gameObject, SendMessageOptions.DontRequireReceiver);
    }

    public void die()
    {
        gameOverDO = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "enemy")
        {
            // The effect is placed at the enemy's position and rotation, not the player's.
            Instantiate(hitFX, other.transform.position, other.transform.rotation);
            other.SendMessage("hit_HP", gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Returns the nearest "obj"-tagged object, or null if there are none.
    /// </summary>
    GameObject FindClosestObj()

    {

        //find all "obj"-tagged objects in the scene

        GameObject[] gos = GameObject.FindGameObjectsWithTag("obj");


        GameObject closest = null;

        //start calculation

        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        //evaluate each object distance


        foreach (GameObject go in gos)
        {

            Vector3 diff = go.transform.position - position;

            // Squared distances rank objects in the same order as real distances, without a square
            // root.
            float curDistance = diff.sqrMagnitude;

            if (curDistance < distance)
            {

                //assigns the closest object's distance to the distance value

                closest = go;

                distance = curDistance;

            }

        }

        //returns the closest object
        return closest;

    }
}
