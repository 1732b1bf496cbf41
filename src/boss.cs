/*
 * Runs the chasing creature, whose per-frame movement comes only from speedTemp, which Update and
 * the coroutines overwrite. After startTime it walks forward. Once its z passes -1.8 it plays an
 * intro, frightens the player, and after one second lets the player flee and starts the chase.
 * Each time the player passes a distance threshold it speeds up. It snaps to within 7 units behind
 * the player. Within 4 units it shows the danger UI and a sound on a cooldown. Touching the player
 * ends the game; touching a survival-tagged object pauses the chase briefly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class boss : MonoBehaviour
{
    public float speed = 2;
    public float speedMax = 5;
    public float speedLong = 5;
    public float speedNear = 5;
    public float speedUp = 0.2f;
    public float speedUpDist = 50;
    float speedTemp;
    public GameObject animatorOBJ;
    private Animator animator;
    private float distTemp;
    private GameObject player;
    private bool beginDO;
    public float startTime;
    private bool gameoverDO;
    private bool startDO;
    GameObject dangerUI;
    float audio_comeCD = 8;
    public GameObject audio_attack;
    public GameObject audio_boss_happy;
    float timeTemp;
    public GameObject audio_boss_come;
    private bool chaseDO;
    public float waitGetSurvival = 1;
    private bool getSurvivalDO;
    private bool pingjiaDO;
    private void gameover()
    {
        gameoverDO = true;
    }

    void Start()
    {
        dangerUI = GameObject.FindGameObjectWithTag("dangerUI");
        dangerUI.SetActive(false);
        animator = animatorOBJ.GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
        distTemp = speedUpDist;
        StartCoroutine("waitStart");
        speedTemp = speed;
    }

    IEnumerator waitStart()
    {
        yield return new WaitForSeconds(startTime);
        startDO = true;
    }

    public void win()
    {
        transform.eulerAngles += new Vector3(0, 180, 0);
    }

    void Update()
    {
        if (!startDO)
        {
            return;
        }
        if (!gameoverDO)
        {
            // Starting the intro sets speedTemp to 0, which freezes the creature until waitBegin
            // restores it.
            if (transform.position.z > -1.8f && !beginDO)//大到一定程度
            {
                animator.SetBool("begin", true);
                StartCoroutine("waitBegin");
                beginDO = true;
                speedTemp = 0;
                control controlAI = player.GetComponent<control>();
                controlAI.fear();
                AudioSource audio = gameObject.GetComponent<AudioSource>();
                audio.Play();
            }
            // The cap is checked before adding, so speed can end up to one speedUp past speedMax.
            // With the defaults, 4.9 becomes 5.1. The next threshold is measured from the player:
            // passing z 50 with speedUpDist 50 moves it to about 100.
            if (player.transform.position.z > distTemp && speed < speedMax)
            {
                distTemp = player.transform.position.z + speedUpDist;
                speed += speedUp;
                speedTemp = speed;
            }

            // Snapping keeps the gap at most 7, so the creature never falls further behind however
            // fast the player runs.
            if (player.transform.position.z - transform.position.z > 7)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, player.transform.position.z - 7);//追击
            }
            else if (player.transform.position.z - transform.position.z < 4)
            {
                // A gap of exactly 4 matches neither branch, so the danger UI keeps its last
                // state.
                dangerUI.SetActive(true);
                audio_come();
            }
            else if (player.transform.position.z - transform.position.z > 4)
            {
                dangerUI.SetActive(false);
            }


            // Runs only after the intro and outside a survival or rating pause, so it cannot
            // override the 0 speed those phases set. Within 2 units it switches to speedNear.
            if (chaseDO && !getSurvivalDO && !pingjiaDO)
            {
                if (player.transform.position.z - transform.position.z < 2)
                {
                    speedTemp = speedNear;
                }
                else
                {
                    speedTemp = speed;
                }
            }
        }
        // This still runs when gameoverDO is set, so the coroutines can keep moving the creature
        // by writing speedTemp.
        transform.Translate(Vector3.forward * Time.deltaTime * speedTemp);
    }

    private void audio_come()
    {
        // timeTemp starts at 0, so the first warning plays at once. After that it plays at most
        // once every audio_comeCD (8) seconds.
        if (Time.time > timeTemp)
        {
            timeTemp = Time.time + audio_comeCD;
            Instantiate(audio_boss_come, this.transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Ends the intro after one second and releases the player to run. chaseDO enables the
    /// near/far speed choice in Update.
    /// </summary>
    IEnumerator waitBegin()
    {
        yield return new WaitForSeconds(1);
        animator.SetBool("begin", false);
        control controlAI = player.GetComponent<control>();//打怪动画完
        controlAI.begin();//逃跑
        speedTemp = speed;
        chaseDO = true;
    }

    void OnTriggerEnter(Collider other)
    {
        // The caught player is put at x 0, y 0 and parented, so it travels with the creature from
        // then on.
        if (other.tag == "Player")//抓到
        {
            animator.SetBool("atk", true);
            speedTemp = 0;
            other.transform.position = new Vector3(0, 0, other.transform.position.z);//吃掉
            other.transform.parent = transform;
            StartCoroutine("waitOver");
            Instantiate(audio_attack, transform.position, Quaternion.identity);
        }
        else if (other.tag == "survival" || other.tag == "survival_fear")
        {
            animator.SetBool("atk_survival", true);
            StartCoroutine("waitAni");
            Instantiate(audio_attack, transform.position, Quaternion.identity);
            speedTemp = 0;
            // getSurvivalDO keeps Update from restoring speed until waitRun has waited
            // waitGetSurvival seconds.
            StartCoroutine("waitRun");
            getSurvivalDO = true;
        }
    }

    IEnumerator waitRun()
    {
        yield return new WaitForSeconds(waitGetSurvival);
        speedTemp = speed;
        getSurvivalDO = false;
    }

    IEnumerator waitAni()
    {
        yield return new WaitForSeconds(0.1f);
        animator.SetBool("atk_survival", false);


    }

    /// <summary>
    /// Two seconds after the catch it plays the happy sound. One second later waitOver2 turns it
    /// round and walks it away at speed 1.
    /// </summary>
    IEnumerator waitOver()
    {
        yield return new WaitForSeconds(2);
        animator.SetBool("atk", false);
        StartCoroutine("waitOver2");
        Instantiate(audio_boss_happy, this.transform.position,Quaternion.identity);
    }

    IEnumerator waitOver2()
    {
        yield return new WaitForSeconds(1);
        speedTemp = 1;
        transform.eulerAngles += new Vector3(0, 180, 0);
        animator.SetBool("over", true);
    }

    /// <summary>
    /// pingjia stops the creature; pingjiaOver resumes it at the current chase speed.
    /// </summary>
    public void pingjia()
    {
        speedTemp = 0;
        pingjiaDO = true;
    }

    public void pingjiaOver()
    {
        speedTemp = speed;
        pingjiaDO = false;
    }


}
