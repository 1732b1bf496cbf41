/*
 * Runs a pet that waits until the player is less than 3 units behind it along z, then runs
 * forward, speeding up to speedRun. When the player touches it, it switches to flying, stops,
 * plays its sounds and disables its collider. petOver() then slows it to 0.5, stops the sound and
 * removes it five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class petAI : MonoBehaviour {

    private GameObject player;
    public float speedRun = 1.6f;

    private Animator animator;
    public GameObject animatorOBJ;

    private float speedTemp;
    private float speedNow;

    private float timeTemp;

    private bool runDO = false;

    public GameObject audio_pet_begin;
    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player");

        animator = animatorOBJ.GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        
        // runDO makes this fire once, and a gap under 3 also covers a player who has already
        // passed.
        if(transform.position.z - player.transform.position.z < 3 && runDO == false)
        {
            runDO = true;

            animator.SetBool("run", true);


            speedTemp = speedRun;

            timeTemp = Time.time;

        }

        // Speed eases over the second after timeTemp; a target change made more than a second
        // after the run starts takes effect at once.
        speedNow = Mathf.SmoothStep(speedNow, speedTemp, Time.time - timeTemp);

        transform.Translate(Vector3.forward * Time.deltaTime * speedNow);

    }

    public void petOver()
    {
        speedTemp = 0.5f;

        StartCoroutine("waitDestroy");

        animator.SetBool("fly", false);

        AudioSource myAudioSource = gameObject.GetComponent<AudioSource>();
        myAudioSource.Stop();
    }

    void OnTriggerEnter(Collider other) {
        if (other.tag == "Player")
        {
            animator.SetBool("fly", true);

            speedTemp = 0;

            Collider myCollider = gameObject.GetComponent<Collider>();
            // Disabling the collider stops the trigger from firing again.
            myCollider.enabled = false;

            AudioSource myAudioSource = gameObject.GetComponent<AudioSource>();
            myAudioSource.Play();



            Instantiate(audio_pet_begin, transform.position, Quaternion.identity);
        }
    }


    IEnumerator waitDestroy()
    {
        yield return new WaitForSeconds(5f);

        Destroy(gameObject);
    }
}
