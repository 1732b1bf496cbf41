/*
 * Runs the end-of-run screen, the pause menu and the sound toggle. over() or win() banks the run's
 * gold in PlayerPrefs and starts Update's sequence: slide the panel in from x -1270, count the
 * distance up, then count the gold up. over() also saves a new best distance and fires the banner;
 * win() advances the saved stage, stopping at the last name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class overUI : MonoBehaviour {
    
    //记录等游戏结束界面
    public float dist;
    public UnityEngine.UI.Text distText;
    private float distNow;
    
    /// <summary>
    /// Gold earned this run; over() or win() adds it to the saved total, and Update counts it up on
    /// screen.
    /// </summary>
    public int gold;
    public Text goldText;
    public Text goldText_win;
    private float goldNow;

    public Transform UIpanel_over;
    public Transform UIpanel_win;

    private bool overDO=false;
    private bool winDO = false;

    /// <summary>
    /// True until the panel's slide lands; the count-ups wait for it.
    /// </summary>
    private bool moveDO = true;

    private float timeTemp;
    private float postemp_x = -1270;

    
    public Text bestDistText;
    public GameObject newRecord;
    public GameObject audio_button;

    private bool goldMoveDO = false;

    //土壤更换----------------------------------------------
    //图层关卡
    public Text plantNumText;
    private int plantNum;
    public string[] plantName;
    public Text plantNameText;

    //底面地面背景纹理
    public Image backGroudUI;
    public Texture[] groudTex;
    private int groudTexNum;


    //！！！DELET!!!
    public void delect()
    {
        PlayerPrefs.DeleteAll();
    }

    public void over()
    {
        // Guards against a second call banking the gold twice.
        if (overDO)
        {
            return;
        }

        timeTemp = Time.time;

        overDO = true;

        int goldX = PlayerPrefs.GetInt("gold");

        goldX = goldX + this.gold;

        PlayerPrefs.SetInt("gold", goldX);
        
        // Shows the best from before this run, read before any new record is saved.
        bestDistText.text = "最高分 " + PlayerPrefs.GetFloat("bestDist");
    

        // Only a strict gain counts: matching the best saves nothing and shows no banner.
        if(dist > PlayerPrefs.GetFloat("bestDist"))
        {
            PlayerPrefs.SetFloat("bestDist", dist);

            StartCoroutine("waitNewRecord");
        }


        // Half a second in, this object's AudioSource starts; Update stops it when the distance
        // count ends.
        StartCoroutine("waitAudio");
    }

    IEnumerator waitAudio()
    {
        yield return new WaitForSeconds(0.5f);

        AudioSource myAudioSource = gameObject.GetComponent<AudioSource>();
        myAudioSource.Play(); 
    }

    IEnumerator waitNewRecord()
    {
        yield return new WaitForSeconds(1.5f);

        newRecordAI newrecord_AI = newRecord.GetComponent<newRecordAI>();

        newrecord_AI.move();
    }

    public GameObject mainCamera;
    void Start () {
        
        AudioSource music = mainCamera.GetComponent<AudioSource>();

        // Flag 1 means off: the label reads sound off and the music stops; otherwise it reads
        // sound on and the music plays.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            soundText.text = "声音 关";

            music.Stop();
        }
        else
        {
            soundText.text = "声音 开";

            music.Play();
        }

        plantNum = PlayerPrefs.GetInt("plantNum");
        plantNameText.text = "" + plantName[plantNum];

        //土壤贴图更换
        groudTexNum = PlayerPrefs.GetInt("plantNum");

        if (groudTexNum > groudTex.Length - 1)
        {
            groudTexNum =groudTexNum - (Mathf.FloorToInt(groudTexNum / groudTex.Length) * groudTex.Length);
        }
        backGroudUI.material.mainTexture = groudTex[groudTexNum];
    }
    
    // Update is called once per frame
    void Update () {

        if (overDO || winDO)
        {
            // SmoothStep clamps elapsed seconds to 1, so the panel reaches x 0 about a second
            // after over() or win().
            postemp_x = Mathf.SmoothStep(postemp_x, 0, Time.time - timeTemp);

            // Snaps to 0 and restarts the clock, so the distance count-up gets its own one-second
            // ease.
            if (postemp_x > -0.01f && moveDO == true)
            {
                postemp_x = 0;

                moveDO = false;

                timeTemp = Time.time;  
            }

            if (overDO)
            {
                UIpanel_over.localPosition = new Vector2(postemp_x, 0);
            }
            else if (winDO)
            {
                UIpanel_win.localPosition = new Vector2(postemp_x, 0);
            }


            if (!moveDO && !goldMoveDO)
            {

                distNow = Mathf.SmoothStep(distNow, dist, Time.time - timeTemp);

                // Snapping within 0.01 lets the finish check below fire, and the text settles on
                // floor(dist).
                if (Mathf.Abs(dist - distNow) < 0.01f)
                {
                    distNow = dist;
                }

                distText.text = "" + Mathf.Floor(distNow);

                if (Mathf.Abs(distNow - dist) < 0.01f)
                {
                    // Hands over to the gold count-up with a fresh clock.
                    goldMoveDO = true;
                    timeTemp = Time.time;

                    AudioSource myAudioSource = gameObject.GetComponent<AudioSource>();

                    myAudioSource.Stop();
                }

                
            }
            //在这里播放金币移动
            else if (goldMoveDO)
            {
                goldNow = Mathf.SmoothStep(goldNow, gold, Time.time - timeTemp);

                // Writes both panels' gold labels, since either one may be showing.
                goldText.text = "" + Mathf.Floor(goldNow);
                goldText_win.text = "" + Mathf.Floor(goldNow);
            }
        }
    }


    public void retry()
    {
        Instantiate(audio_button, transform.position, Quaternion.identity);

        SceneManager.LoadScene("scene01");
    }
    public void back()
    {
        // Undoes a pause, which sets timeScale to 0, before returning to the menu.
        Time.timeScale = 1;

        Instantiate(audio_button, transform.position, Quaternion.identity);

        SceneManager.LoadScene("scene00");
    }

    //胜利, 切换关卡
    public void win()
    {
        // Guards against a second call banking the gold and advancing the stage twice.
        if (winDO)
        {
            return;
        }

        winDO = true;

        timeTemp = Time.time;

        int goldX = PlayerPrefs.GetInt("gold");

        goldX = goldX + this.gold;

        PlayerPrefs.SetInt("gold", goldX);

        // Shows the stage just cleared, read before the increment.
        plantNum = PlayerPrefs.GetInt("plantNum");
        plantNumText.text = "" + plantName[plantNum];

        //土壤切换
        plantNum = plantNum + 1;

        // Clamps at the last stage: with 5 names, stage 4 stays 4 after a win.
        if (plantNum == plantName.Length)
        {
            plantNum = plantName.Length - 1;
        }

        PlayerPrefs.SetInt("plantNum", plantNum);
    }


    //暂停
    public GameObject stopUI;

    public GameObject canvas_play;
    public void stop()
    {
        // Freezes scaled time, so WaitForSeconds and Time.time stand still until resume() or
        // back().
        Time.timeScale = 0;

        stopUI.SetActive(true);
        canvas_play.SetActive(false); //在编辑器中暂停，结束Canvas取消

        AudioSource music = mainCamera.GetComponent<AudioSource>();

        music.Stop();
    }

    //继续游戏
    public void resume()
    {
        Time.timeScale = 1;

        stopUI.SetActive(false);
        canvas_play.SetActive(true);

        AudioSource music = mainCamera.GetComponent<AudioSource>();

        // Music resumes only when the saved flag is 0, meaning sound is on.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            music.Play();
        }
    }

    public Text soundText;
    //声音播放-------------
    public void sound()
    {
        AudioSource music = mainCamera.GetComponent<AudioSource>();

        // Toggles the saved flag: 1 (off) becomes 0 and plays the music; anything else becomes 1
        // and stops it.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            soundText.text = "声音 开";

            music.Play();
            PlayerPrefs.SetInt("sound", 0);
        }
        else
        {
            soundText.text = "声音 关";

            music.Stop();
            PlayerPrefs.SetInt("sound", 1);
        }
    }
}
