/*
 * Drives the player through a run: each frame it eases the forward speed toward a target, reads
 * the A and D keys to switch between slow, normal and fast modes, and drains or refills an energy
 * value shown on a slider. Start reads "level" and "plantNum" from PlayerPrefs to pick the energy
 * rates and to place the goal at plantDist[plantNum]. Movement, input and energy only run after
 * begin has been called. Trigger contacts lead to death, capture by the boss, or a timed pet ride,
 * and passing the goal starts the win sequence. Delayed coroutines show talk bubbles and hand
 * gold, and distance on a loss, to overUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class control : MonoBehaviour
{
    /// <summary>
    /// Normal cruising target; speedTemp returns to it when a mode ends, when energy runs out, or
    /// after a rush or pingjia pause.
    /// </summary>
    public float speed = 2;
    public float speedFast = 2;
    public float speedSlow = 1;
    /// <summary>
    /// Indexed by plantNum from PlayerPrefs; that entry is the goal z coordinate, the right-hand
    /// number in the progress text, and the base for the boss speedUpDist.
    /// </summary>
    public float[] plantDist;
    /// <summary>
    /// Target that speedNow eases toward; it is set to speedFast, speedSlow, speedRush, speed or 0
    /// by the methods below.
    /// </summary>
    public float speedTemp;
    float speedNow;
    /// <summary>
    /// Time of the last target change; Time.time - timeTemp is the SmoothStep parameter, so
    /// speedNow reaches speedTemp exactly once one second has passed.
    /// </summary>
    float timeTemp;
    public GameObject animatorOBJ;
    Animator animator;
    public float smoothTime = 0.3f;
    public float jumpForce = 10;
    public float camerasize = 1.8f;
    public float camerasizeFast = 2.8f;
    public float speedPet = 5f;
    public float speedRush = 7;
    /// <summary>
    /// Same role as timeTemp, for the camera size and roll easing.
    /// </summary>
    float timeTempCamera;
    float camerasizeTemp;
    float camerasizeNow;
    float camerarotateTemp;
    float camerarotateNow;
    public Transform groud;
    /// <summary>
    /// Kept between 0 and 1 and mirrored into energyUI after each change.
    /// </summary>
    float energy = 1f;
    public Slider energyUI;
    public Text[] lengthText;
    public Text goldText;
    public GameObject buttonRetry;
    public GameObject[] zhuangbei;
    /// <summary>
    /// PlayerPrefs.GetFloat returns 0 when "bestDist" is missing, and 0 turns off the new-record
    /// banner in Update.
    /// </summary>
    private float lastRecord;
    int plantNum;
    public GameObject endPoint;
    public GameObject talk;
    public GameObject talk_fear;
    public GameObject talk_die;
    public GameObject talk_pet;
    public GameObject mainCamera;
    public GameObject backgroudObj;
    public GameObject imagegoObj;
    /// <summary>
    /// Stays false until begin; before that, Update only eases the camera.
    /// </summary>
    bool beginDO;
    public GameObject[] particOBJ;
    public GameObject distNum_backgroud;
    float yVelocity;
    public Camera camera;
    bool showDO;
    public GameObject imageNewrecord;
    bool winDO;
    public GameObject feichuan;
    public GameObject veryGood;
    public GameObject trail;
    public GameObject audio_fast;
    /// <summary>
    /// slowDO and fastDO mark which mode the key handling treats as active; the ButtonDown flags
    /// track held keys; the _pm flags are set by slow()/fast() and cleared by slowOff()/fastOff()
    /// or by the key's release, so releasing one key can fall back to the other mode.
    /// </summary>
    bool slowDO;
    bool fastDO;
    bool fastButtonDown;
    bool slowButtonDown;
    bool slowDO_pm;
    bool fastDO_pm;
    public GameObject[] penshe;
    /// <summary>
    /// Indexed by level, like energyUpNum_level, so each array needs at least level+1 entries.
    /// </summary>
    public float[] energyDownNum_level;
    float energyDownNum;
    /// <summary>
    /// Seconds between drain ticks; for example, a drain of 0.05 every 0.1 s empties full energy in
    /// 2 s.
    /// </summary>
    public float energyDownCD = 0.1f;
    bool energyDownDO;
    float timeTempEDdown;
    public float[] energyUpNum_level;
    float energyUpNum;
    public float energyUpCD = 0.1f;
    float timeTempEDup;
    public float petTime = 5f;
    /// <summary>
    /// True during a pet ride; Update then moves at speedPet and skips input and energy.
    /// </summary>
    bool petDO;
    public GameObject hitFX;
    /// <summary>
    /// Set once in endRun; it blocks a second ending and stops Update right after the camera
    /// easing.
    /// </summary>
    bool dieDO;
    GameObject pet;
    public GameObject audio_die;
    float distOver;
    public GameObject canvas_over;
    public GameObject canvas_play;
    GameObject boss;
    /// <summary>
    /// Also halts Update past the camera step; in this class only waitPingjia clears it.
    /// </summary>
    bool pingjiaDO;
    int goldNum;
    public GameObject gold;
    public GameObject golds;
    // Start is called before the first frame update
    void Start()
    {
        lastRecord = PlayerPrefs.GetFloat("bestDist");
        animator = animatorOBJ.GetComponent<Animator>();
        camerasizeTemp = camerasize;
        camerasizeNow = camerasize;
        StartCoroutine("waitTalk");

        int nowLevel = PlayerPrefs.GetInt("level");
        // Activates zhuangbei[1] through zhuangbei[level]; index 0 is left as it is.
        for (int y=1;y<nowLevel+1;y++)
        {
            zhuangbei[y].SetActive(true);
        }
        energyDownNum = energyDownNum_level[nowLevel];
        energyUpNum = energyUpNum_level[nowLevel];
        plantNum = PlayerPrefs.GetInt("plantNum");
        // The goal marker is spawned at x 0, y 0 and the goal distance.
        Instantiate(endPoint, new Vector3(0, 0, plantDist[plantNum]), Quaternion.identity);
        
    }
    IEnumerator waitTalk()
    {
        // After 4 s the opening bubble appears at x 0 and height 0.6 at the player's z. It is not
        // parented, so it stays where it was spawned.
        yield return new WaitForSeconds(4);
        GameObject talkObj = GameObject.Instantiate(talk, transform.position, Quaternion.identity);
        talkObj.transform.position = new Vector3(0, 0.6f, transform.position.z);
    }
    public void fear()
    {
        // This also stores the boss for later use by the win branch in Update and by waitPingjia.
        // speedUpDist is a tenth of the goal distance, e.g. 500 → 50.
        boss=GameObject.FindGameObjectWithTag("boss");
        boss bossAI = boss.GetComponent<boss>();
        bossAI.speedUpDist = plantDist[plantNum] / 10;
        animator.SetBool("fear", true);
        GameObject talkObj = GameObject.Instantiate(talk_fear, transform.position, Quaternion.identity);
        talkObj.transform.position = new Vector3(0, 0.6f, transform.position.z);
        // Parented so the bubble travels with the player.
        talkObj.transform.parent = transform;
    }
    public void begin()
    {
        beginDO = true;
        // speedNow starts at 0, so the player eases up from rest toward the normal speed.
        speedTemp = speed;
        smoothFollow mainCameraAI = mainCamera.GetComponent<smoothFollow>();
        mainCameraAI.begin();
        // createAI on this same object is told to start as well.
        createAI createAIai = GetComponent<createAI>();
        createAIai.begin();
        backgroud backgroudAI = backgroudObj.GetComponent<backgroud>();
        backgroudAI.begin();
        image_go image_goAI = imagegoObj.GetComponent<image_go>();
        image_goAI.move();
        particOBJ[0].SetActive(true);
        particOBJ[1].SetActive(true);
        particOBJ[2].SetActive(true);
        distNum_backgroud.SetActive(true);
    }
    IEnumerator waitWinUI()
    {
        yield return new WaitForSeconds(8);
        // Runs 8 s after the win and hands the gold total to overUI before showing the win screen.
        overUI overUIai = canvas_over.GetComponent<overUI>();
        overUIai.gold = goldNum;
        overUIai.win();
    }
    IEnumerator waitDisplay()
    {
        yield return new WaitForSeconds(3);
        animatorOBJ.SetActive(false);
    }
    IEnumerator waitfeichuan()
    {
        yield return new WaitForSeconds(1);
        GameObject.Instantiate(feichuan, transform.position, Quaternion.identity);
    }
    // Update is called once per frame
    void Update()
    {
        // Win check; winDO makes the branch run only once.
        if (transform.position.z > plantDist[plantNum] && !winDO)
        {
            // Clamps the player to the goal so overshoot from the last frame is removed.
            transform.position = new Vector3(transform.position.x, transform.position.y, plantDist[plantNum]);
            particOBJ[0].SetActive(false);
            particOBJ[1].SetActive(false);
            particOBJ[2].SetActive(false);
            canvas_play.SetActive(false);
            animator.SetBool("pjverygood", true);
            animator.SetBool("slow", false);
            animator.SetBool("fast", false);
            GameObject.Instantiate(veryGood, transform.position, Quaternion.identity);
            AudioSource myAudioSource = gameObject.GetComponent<AudioSource>();
            myAudioSource.Stop();
            Collider myCollider = gameObject.GetComponent<Collider>();
            Rigidbody myRigidbody = gameObject.GetComponent<Rigidbody>();
            // With the collider off and the body kinematic, no trigger or physics can end the run
            // after the win.
            myCollider.enabled = false;
            myRigidbody.isKinematic = true;
            myRigidbody.useGravity = false;
            // The stored best is reset to 0, so the next run shows no new-record banner until a
            // loss records a distance.
            PlayerPrefs.SetFloat("bestDist", 0);
            StartCoroutine("waitWinUI");
            StartCoroutine("waitDisplay");
            StartCoroutine("waitfeichuan");
            winDO = true;
            boss.SendMessage("win", gameObject, SendMessageOptions.DontRequireReceiver);
            speedTemp = 0;
            camerasizeTemp = camerasize;
            camerarotateTemp = 0;
            timeTempCamera = Time.time;
            backgroud backgroudAI = backgroudObj.GetComponent<backgroud>();
            backgroudAI.win();
            // A pet ride still active at the win is ended here in the same way as in waitPetOut,
            // except that the collider and gravity stay off as the win set them above.
            if (petDO)
            {
                animator.SetBool("pet", false);
                petDO = false;
                pet.transform.parent = null;
                createAI createAIai = GetComponent<createAI>();
                createAIai.enabled = true;
                transform.position = new Vector3(0, transform.position.y, transform.position.z);
                petAI petAIai = pet.GetComponent<petAI>();
                petAIai.petOver();
            }
        }

        // The banner is shown once per run, when the player passes a nonzero stored best.
        if (transform.position.z > lastRecord&&lastRecord!=0&&!showDO)
        {
            Image_newrecord Image_newrecordAI= imageNewrecord.GetComponent<Image_newrecord>();
            Image_newrecordAI.move();
            showDO = true;
        }

        // Camera size and roll ease every frame, even after death or a win, so they settle to the
        // values set last. The roll is 0, -2 for fast, or 2 for slow degrees, with yaw fixed at
        // 270.
        camerasizeNow = Mathf.SmoothStep(camerasizeNow, camerasizeTemp, Time.time - timeTempCamera);
        camera.orthographicSize = camerasizeNow;
        camerarotateNow=Mathf.SmoothStep(camerarotateNow, camerarotateTemp, Time.time - timeTempCamera);
        camera.gameObject.transform.eulerAngles = new Vector3(0, 270, camerarotateNow);


        if (dieDO||!beginDO||pingjiaDO)
            return;
        // Example: z 123.7 with a goal of 500 shows "123 / 500".
        lengthText[0].text = string.Empty+Mathf.Floor(transform.position.z) + " / " + plantDist[plantNum]; 
        lengthText[1].text = string.Empty + Mathf.Floor(transform.position.z) + " / " + plantDist[plantNum];
        // The ground snaps to multiples of 7 along z: z 20 puts it at 14, and z 21 puts it at 21.
        groud.position = new Vector3(groud.position.x, groud.position.y, Mathf.Floor(transform.position.z / 7) * 7);
        if (petDO)
        {
            // During a ride, keys and energy are skipped because of the return below, so energy
            // neither drains nor refills.
            speedNow = Mathf.SmoothStep(speedNow, speedPet, Time.time-timeTemp);


            transform.Translate(Vector3.forward * Time.deltaTime * speedNow);
            return;
        }
        speedNow = Mathf.SmoothStep(speedNow, speedTemp, Time.time - timeTemp);
        // Moves along local forward, scaled by frame time.
        if(!winDO)
            transform.Translate(Vector3.forward * Time.deltaTime * speedNow);
        
       
        if (Input.GetKeyDown(KeyCode.A)) {
            slow();
            slowDO = true;
            fastDO = false;
            slowButtonDown = true;
        }
        else if (Input.GetKeyUp(KeyCode.A))
        {
            // The release only acts if slow was the active mode. If D is still held, slowOff has
            // already switched to fast, so the flags are updated to match.
            if (slowDO)
            {
                slowOff();
                if (fastButtonDown)
                {
                    fastDO = true;
                    slowDO = false;
                }
            }
            slowDO_pm = false;
            slowButtonDown = false;
        }
        // Mirror of the A handling: a D press enters fast, and on release slow takes over again
        // while A is still held.
        if (Input.GetKeyDown(KeyCode.D))
        { 
            fast();
            fastDO = true;
            slowDO = false;
            fastButtonDown = true; }
        else if (Input.GetKeyUp(KeyCode.D))
        { if (fastDO)
            {
                fastOff();
                if (slowButtonDown)
                { slowDO = true;
                    fastDO = false; }
            }
            fastDO_pm = false;
            fastButtonDown = false; }
        // While fast is active, energy drops by energyDownNum every energyDownCD seconds. At zero
        // or below it is clamped to 0, and only the speed, animator bools and drain flag go back
        // to normal.
        if (energyDownDO)
        {
            if(Time.time>timeTempEDdown)
            {
                energy -= energyDownNum;
                energyUI.value = energy;
                timeTempEDdown = Time.time + energyDownCD;
                if (energy < 0f||energy==0)
                {
                    animator.SetBool("fast", false);
                    animator.SetBool("slow", false);
                    speedTemp = speed;
                    timeTemp = Time.time;
                    energyDownDO = false;
                    energy = 0f;
                }
            }
        }
        else
        {
            // In any other state, energy refills by energyUpNum every energyUpCD seconds, capped
            // at 1. For example, 0.02 per 0.1 s refills from empty in 5 s.
            if (Time.time > timeTempEDup)
            {
                energy += energyUpNum;
                if (energy > 1f)
                    energy = 1f;
                energyUI.value = energy;
                timeTempEDup = Time.time + energyUpCD;
            }
        }
    }
    void fast()
    {
        // Ignored before begin and after a win.
        if (!beginDO||winDO)
            return;
        fastDO_pm = true;
        speedTemp = speedFast;
        timeTemp = Time.time;
        animator.SetBool("slow", false);
        animator.SetBool("fast", true);
        camerasizeTemp = camerasizeFast;
        camerarotateTemp = -2;
        timeTempCamera = Time.time;
        energyDownDO = true;

        createHua createHuaAI = GetComponent<createHua>();
        // huaNum chooses which createHua prefab is dropped: 0 for fast, 1 for slow, 2 for normal.
        createHuaAI.huaNum = 0;
        
        Renderer trailRenderer = trail.GetComponent<Renderer>();
        Color trailColor = new Color(1, 1, 0, 0.5f);
        // Sets a half-transparent yellow tint on the trail through the "_TintColor" shader
        // property.
        trailRenderer.material.SetColor("_TintColor", trailColor);

        penshe[0].SetActive(true);
        penshe[1].SetActive(true);
        // Every object tagged "survival" gets the same mode change.
        GameObject[] survivals =GameObject.FindGameObjectsWithTag("survival");
        foreach (GameObject survival in survivals)
        {
            survival survivalAI = survival.GetComponent<survival>();
            survivalAI.fast();
        }
        AudioSource myAudioSource = gameObject.GetComponent<AudioSource>();
        myAudioSource.Play();

    }
    void fastOff()
    {
        if (!beginDO|| winDO)
            return;
        fastDO_pm = false;
        // If slow was still marked active, or A is held, the player falls back to slow instead of
        // normal speed.
        if (slowDO_pm)
        {
            slow();
            return;
        }
        
        if (slowButtonDown)
        {
            slow();
            return;
        }
        // Restores normal speed, camera, trail tint and spawn prefab, and stops the drain and the
        // fast audio.
        speedTemp = speed;
        timeTemp = Time.time;
        animator.SetBool("fast", false);
        camerasizeTemp = camerasize;
        camerarotateTemp = 0;
        timeTempCamera = Time.time;
        energyDownDO = false;

        createHua createHuaAI = GetComponent<createHua>();
        createHuaAI.huaNum = 2;

        Renderer trailRenderer = trail.GetComponent<Renderer>();
        Color trailColor = new Color(0, 0.5f, 1, 0.5f);
        trailRenderer.material.SetColor("_TintColor", trailColor);

        penshe[0].SetActive(false);
        penshe[1].SetActive(false);
        GameObject[] survivals = GameObject.FindGameObjectsWithTag("survival");
        foreach (GameObject survival in survivals)
        {
            survival survivalAI = survival.GetComponent<survival>();
            survivalAI.fastOff();
        }
        AudioSource myAudioSource = gameObject.GetComponent<AudioSource>();
        myAudioSource.Stop();
    }
    void slow()
    {
        if (!beginDO || winDO)
            return;
        slowDO_pm = true;
        speedTemp = speedSlow;
        timeTemp = Time.time;
        camerarotateTemp = 2;
        timeTempCamera = Time.time;
        animator.SetBool("fast", false);
        animator.SetBool("slow", true);
        // Slow stops the drain, so energy refills while slowing.
        energyDownDO = false;

        createHua createHuaAI = GetComponent<createHua>();
        createHuaAI.huaNum = 1;

        Renderer trailRenderer = trail.GetComponent<Renderer>();
        Color trailColor = new Color(1, 0, 1, 0.5f);
        trailRenderer.material.SetColor("_TintColor", trailColor);

        GameObject[] survivals = GameObject.FindGameObjectsWithTag("survival");
        foreach (GameObject survival in survivals)
        {
            survival survivalAI = survival.GetComponent<survival>();
            survivalAI.slow();
        }
    }
    void slowOff()
    {
        if (!beginDO || winDO)
            return;
        slowDO_pm = false;
        // If fast is still marked active, or D is held, the player falls back to fast.
        if (fastDO_pm)
        {
            fast();
            return;
        }
        
        if (fastButtonDown)
        {
            fast();
            return;
        }
        speedTemp = speed;
        timeTemp = Time.time;
        camerarotateTemp = 0;
        timeTempCamera = Time.time;
        animator.SetBool("slow", false);
        energyDownDO = false;

        createHua createHuaAI = GetComponent<createHua>();
        createHuaAI.huaNum = 2;

        Renderer trailRenderer = trail.GetComponent<Renderer>();
        Color trailColor = new Color(0, 0.5f, 1, 0.5f);
        trailRenderer.material.SetColor("_TintColor", trailColor);

        GameObject[] survivals = GameObject.FindGameObjectsWithTag("survival");
        foreach (GameObject survival in survivals)
        {
            survival survivalAI = survival.GetComponent<survival>();
            survivalAI.slowOff();
        }
    }
    void rush()
    {
        // A rush needs strictly more than 0.3 energy, so exactly 0.3 does nothing. timeTemp is not
        // reset, so if the last change was over a second ago, speedNow jumps straight to
        // speedRush.
        if (energy > 0.3f)
        {
            speedTemp = speedRush;
            StartCoroutine("waitRush");
            energy -= 0.3f;
            energyUI.value = energy;
        }
    }
    IEnumerator waitRush()
    {
        yield return new WaitForSeconds(0.3f);
        // The rush lasts 0.3 s before the target returns to normal.
        speedTemp = speed;

    }
    private void OnTriggerEnter(Collider other)
    {
        // "enemy" tags kill the player, and the retry button appears at once. "boss" means
        // capture, where the body is frozen and the camera switches to its over state.
        if(other.tag=="enemy")
        {
            die();
        }
        else if(other.tag == "boss")
        {
            over();
            Collider myCollider = gameObject.GetComponent<Collider>();
            Rigidbody myRigidbody = gameObject.GetComponent<Rigidbody>();
            myCollider.enabled = false;
            myRigidbody.isKinematic = true;
            myRigidbody.useGravity = false;
            smoothFollow mainCameraAI = mainCamera.GetComponent<smoothFollow>();
            mainCameraAI.over();
        }
        else if (other.tag == "pet")
        {
            // The pet is parented under the player at a fixed offset. The collider and gravity are
            // turned off so nothing triggers and the player does not fall during the ride.
            pet = other.gameObject;
            pet.transform.parent = transform;
            pet.transform.localPosition = new Vector3(0, -0.235f, 0);
            Collider myCollider = gameObject.GetComponent<Collider>();
            Rigidbody myRigidbody = gameObject.GetComponent<Rigidbody>();
            myCollider.enabled = false;

            myRigidbody.useGravity = false;
            petDO = true;
            // waitPetReadyOut fires one second before waitPetOut.
            StartCoroutine("waitPetOut");
            StartCoroutine("waitPetReadyOut");
            animator.SetBool("pet", true);
            StartCoroutine("waitTalkPet");
            AudioSource myAudioSource = gameObject.GetComponent<AudioSource>();
            myAudioSource.Stop();
        }
    }
    IEnumerator waitTalkPet()
    {
        yield return new WaitForSeconds(1);
        GameObject talkObj = GameObject.Instantiate(talk_pet, transform.position, Quaternion.identity);
        talkObj.transform.position = new Vector3(0, 1.2f, transform.position.z);
        talkObj.transform.parent = transform;
    }
    IEnumerator waitPetReadyOut()
    {
        // One second before the ride ends, this removes "zhangai" objects more than speedPet-3
        // units ahead (2 units with speedPet 5). It also pauses createAI, which waitPetOut
        // re-enables a second later.
        yield return new WaitForSeconds(petTime-1);
        GameObject[] zhangais = GameObject.FindGameObjectsWithTag("zhangai");
        foreach (GameObject zhangai in zhangais)
        {
            if(zhangai.transform.position.z - transform.position.z>speedPet-3)
            {
                Destroy(zhangai.gameObject);
            }
        }
        createAI createAIai = GetComponent<createAI>();
        createAIai.enabled = false;
    }
    IEnumerator waitPetOut()
    {
        yield return new WaitForSeconds(petTime);
        // The check is needed because a win may already have ended the ride.
        if (petDO)
        {
            animator.SetBool("pet", false);
            petDO = false;
            pet.transform.parent = null;
            createAI createAIai = GetComponent<createAI>();
            createAIai.enabled = true;
            Collider myCollider = gameObject.GetComponent<Collider>();
            myCollider.enabled = true;
            Rigidbody myRigidbody = gameObject.GetComponent<Rigidbody>();
            myRigidbody.useGravity = true;
            // Recentres the player on x 0 after the ride.
            transform.position = new Vector3(0, transform.position.y, transform.position.z);
            petAI petAIai = pet.GetComponent<petAI>();
            petAIai.petOver();
        }
     }
    public void die()
    {
        // A death shows retry at once, while capture shows it 1.3 s later through waitOver.
        buttonRetry.SetActive(true);
        endRun();
    }
    private void over()
    {
        StartCoroutine("waitOver");
        endRun();
    }
    IEnumerator waitTalk_die()
    {
        yield return new WaitForSeconds(2);
        GameObject talkObj = GameObject.Instantiate(talk_die, transform.position, Quaternion.identity);
        talkObj.transform.position = new Vector3(0, 0.6f, transform.position.z);
        talkObj.transform.parent = transform;
    }
    void endRun()
    {
        // Only the first ending runs; later hits return here.
        if (dieDO)
            return;
        AudioSource myAudioSource = gameObject.GetComponent<AudioSource>();
        myAudioSource.Stop();
        // The boss is looked up again here, so this works even if fear never ran.
        boss = GameObject.FindGameObjectWithTag("boss");
        boss.SendMessage("gameover", gameObject, SendMessageOptions.DontRequireReceiver);
        Instantiate(audio_die, transform.position, Quaternion.identity);
        StartCoroutine("waitTalk_die");
        Instantiate(hitFX, transform.position, Quaternion.identity);
        animator.SetBool("die", true);
        animator.SetBool("slow", false);
        animator.SetBool("fast", false);
        dieDO = true;
        // Movement halts at once, because Update returns before translating once dieDO is set.
        speedTemp = 0;
        StartCoroutine("waitJuesuan");
        // The floored distance is passed to overUI by waitJuesuan 7 s later.
        distOver = Mathf.Floor(transform.position.z);
        canvas_play.SetActive(false);
        camerasizeTemp = camerasize;
        camerarotateTemp = 0;
        timeTempCamera = Time.time;

        GameObject[] survivals = GameObject.FindGameObjectsWithTag("survival");
        foreach (GameObject survival in survivals)
        {
            survival survivalAI = survival.GetComponent<survival>();
            survivalAI.playerDie();
        }
    }
    IEnumerator waitJuesuan()
    {
        yield return new WaitForSeconds(7);
        overUI overUIai = canvas_over.GetComponent<overUI>();
        overUIai.dist = distOver;
        overUIai.gold = goldNum;
        overUIai.over();
    }
    IEnumerator waitOver()
    {
        yield return new WaitForSeconds(1.3f);
        // Drops the player to ground height before the capture animation.
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        animator.SetBool("over", true);
        
        buttonRetry.SetActive(true);
    }
    void pjVeryGood()
    {
        // Adds half a bar, capped at 1 (0.8 becomes 1.0), and 5 gold.
        energy += 0.5f;
        if (energy > 1)
            energy = 1;
        energyUI.value = energy;
        goldNum += 5;
        goldText.text = string.Empty + goldNum;
        GameObject.Instantiate(golds, transform.position, Quaternion.identity);
        pingjia("pjverygood");
    }
    void pjGood()
    {
        // Adds 0.3 energy, capped at 1, and 1 gold.
        energy += 0.3f;
        if (energy > 1)
            energy = 1;
        energyUI.value = energy;
        goldNum+=1;
        goldText.text = string.Empty + goldNum;
        GameObject.Instantiate(gold, transform.position, Quaternion.identity);
        pingjia("pjgood");
    }
    void pingjia(string flag)
    {
        // Holds the player on the rating pose and tells the boss, until waitPingjia undoes both.
        pingjiaDO = true;
        animator.SetBool(flag, true);
        boss.SendMessage("pingjia", gameObject, SendMessageOptions.DontRequireReceiver);
        StartCoroutine("waitPingjia");
    }
    IEnumerator waitPingjia()
    {
        // After 1 s this restores normal speed, clears both pingjia animator flags, notifies the
        // boss and lets Update resume.
        yield return new WaitForSeconds(1);
        speedTemp = speed;
        animator.SetBool("pjverygood", false);
        animator.SetBool("pjgood", false);
        boss.SendMessage("pingjiaOver", gameObject, SendMessageOptions.DontRequireReceiver);
        pingjiaDO = false;
    }
    public void survivalGoldAdd()
    {
        // Each call adds 1 gold, while survival_fearGoldAdd adds 3. Both refresh the label at
        // once.
        goldNum += 1;
        goldText.text = string.Empty + goldNum;
    }
    public void survival_fearGoldAdd()
    {
        goldNum += 3;
        goldText.text = string.Empty + goldNum;
    }
}
