/*
 * Drives the main menu from saved PlayerPrefs: gold, equipment level, best distance, current stage
 * and sound setting. Start fills the screen once, and Update counts the best distance up.
 * upgrade() spends gold to raise the level and opens a preview panel; ok() closes it and refreshes
 * the power and recover bars. The level indexes goldUpgrade, zhuangbei and the preview arrays, and
 * the stage indexes plantName and plantDist, so those arrays must cover every saved value.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class main00 : MonoBehaviour {

    //金币
    public Text goldText;

    //更多音效播放点击等
    public GameObject audio_button;

    //金币升级文字显示
    public Text goldUpgradeLabel;
    
    //轮播UI
    public UnityEngine.UI.Text[] bestDistText;


    private float timeTemp;
    private float distNow;
    private float distTemp;

    public GameObject[] zhuangbei;
    public Slider power;
    public Slider recover;

    public GameObject mainCamera;

    //按钮提示文字UI
    public Text[] plantNameText;

    //底面地面背景纹理
    public Image backGroudUI;
    public Texture[] groudTex;
    
    //背景更换用
    private int groudTexNum;

    //种子背景标号
    private int plantNum;

    //种子背景名字更换
    public string[] plantName;

    //关卡开启距离列表
    public float[] plantDist;//数值

    //升级价格列表
    public int[] goldUpgrade;//数值


    public GameObject buttonUpgrade;
    public GameObject textMAX;


    //计划面板显示
    public GameObject plan_show;

    //装备预览图标
    public GameObject[] zhuangbeiIcon;
    //装备预览名字
    
    public string[] zhuangbeiName;
    //装备预览描述
    public string[] zhuangbeiMiaoshu;
    public string[] zhuangbeiMiaoshu2;

    public Text zhuangbeiNameText;
    public Text zhuangbeiMiaoshuText;
    public Text zhuangbeiMiaoshuText2;
    // Use this for initialization
    void Start () {
        groudTexNum = PlayerPrefs.GetInt("plantNum");

        if (groudTexNum > groudTex.Length - 1)
        {
            // Wraps the stage for the textures only: with 3 textures, stage 7 becomes 7 - 2*3 = 1.
            groudTexNum = groudTexNum - (Mathf.FloorToInt(groudTexNum / groudTex.Length) * groudTex.Length);

            
        }
        backGroudUI.material.mainTexture = groudTex[groudTexNum];




        timeTemp = Time.time;

        goldText.text = "" + PlayerPrefs.GetInt("gold");

        distTemp = PlayerPrefs.GetFloat("bestDist");

        // A missing key reads as 0. The last goldUpgrade index is the top level, where the button
        // gives way to MAX; otherwise the label shows the next level's price.
        int levelX = PlayerPrefs.GetInt("level");
        //表示最大
        if(levelX == goldUpgrade.Length - 1)
        {
            buttonUpgrade.SetActive(false);
            textMAX.SetActive(true);
        }
        else
        {
            goldUpgradeLabel.text = "" + goldUpgrade[levelX + 1];
        }

        // Fixed bar positions for levels 0 to 4; ok() holds the same table, and the two must
        // agree.
        if(levelX == 0)
        {
            power.value = 0;
            recover.value = 0;
        }
        else if(levelX == 1)
        {
            power.value = 0.225f;
            recover.value = 0.303f;
        }else if(levelX == 2)
        {
            power.value = 0.395f;
            recover.value = 0.484f;
        }else if(levelX == 3)
        {
            power.value = 0.637f;
            recover.value = 0.727f;
        }else if(levelX == 4)
        {
            power.value = 1;
            recover.value = 1;
        }


        //装备显示控制
        for (int i = 1; i < levelX + 1; i++)
        {
            // Index 0 is never switched on here; entries 1 up to the level are shown.
            zhuangbei[i].SetActive(true);
        }

        //音乐播放控制
        AudioSource music = mainCamera.GetComponent<AudioSource>();
        // Flag 1 means muted; 0 or unset plays the music.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            music.Stop();
        }
        else
        {
            music.Play();
        }

        // Unlike the texture index this one is not wrapped, so plantName and plantDist need an
        // entry for every stage.
        plantNum = PlayerPrefs.GetInt("plantNum");

        //切换地面
        plantNameText[0].text = "" + plantName[plantNum];
        plantNameText[1].text = "" + plantName[plantNum];
    }
	
	// Update is called once per frame
	void Update () {

        // Elapsed seconds clamp to 1 inside SmoothStep, so the count-up lands on the saved best
        // about a second after Start.
        distNow = Mathf.SmoothStep(distNow, distTemp, Time.time - timeTemp);

        // Reads as floor(best)/stage distance: a best of 356.7 against 500 shows 356/500.
        bestDistText[0].text = "" + Mathf.Floor(distNow) + "/" + plantDist[plantNum];
        bestDistText[1].text = "" + Mathf.Floor(distNow) + "/" + plantDist[plantNum];


    }

    public void play()
    {
        Instantiate(audio_button, transform.position, Quaternion.identity);

        SceneManager.LoadScene("scene01");
    }

    //计算金币升级
    public void upgrade()
    {
        Instantiate(audio_button, transform.position, Quaternion.identity);

        int goldX = PlayerPrefs.GetInt("gold");

        int levelX = PlayerPrefs.GetInt("level");

        // At the top level nothing is bought; the code below still refreshes the label and opens
        // the panel.
        if(levelX < goldUpgrade.Length - 1)
        {
            // Hides preview icons 1 to 4, so zhuangbeiIcon needs at least five entries.
            for (int i = 1; i < 5; i++)
            {
                zhuangbeiIcon[i].SetActive(false);
            }

            // The price check is inclusive: 500 gold against a price of 300 leaves 200 and raises
            // level 1 to 2.
            if (goldX > goldUpgrade[levelX + 1] || goldX == goldUpgrade[levelX + 1])
            {
                
                goldX = goldX - goldUpgrade[levelX + 1];
                PlayerPrefs.SetInt("gold", goldX);
                goldText.text = "" + goldX;

                levelX = levelX + 1;

                if (levelX == goldUpgrade.Length)
                {
                    levelX = goldUpgrade.Length - 1;
                }
                else
                {
                    PlayerPrefs.SetInt("level", levelX);
                }


                // Equips everything up to the new level and clears those icons, so only the new
                // level's icon is shown.
                for (int i = 1; i < levelX+1; i++)
                {
                    zhuangbei[i].SetActive(true);
                    zhuangbeiIcon[i].SetActive(false);
                }
                
                
                //计划面板预览
                zhuangbeiNameText.text = "" + zhuangbeiName[levelX];

                zhuangbeiIcon[levelX].SetActive(true);

                zhuangbeiMiaoshuText.text = "" + zhuangbeiMiaoshu[levelX];
                zhuangbeiMiaoshuText2.text = "" + zhuangbeiMiaoshu2[levelX];
                
            }
            else
            {
                // On a shortfall the panel says more gold is needed and previews the next level's
                // item instead.
                zhuangbeiNameText.text = "你需要更多的金币!";

                zhuangbeiIcon[levelX+1].SetActive(true);

              

                zhuangbeiMiaoshuText.text = "" + zhuangbeiMiaoshu[levelX+1];
                zhuangbeiMiaoshuText2.text = "" + zhuangbeiMiaoshu2[levelX+1];
                
            }
        }

        // Same button and label refresh as in Start, using the possibly raised level.
        if(levelX == goldUpgrade.Length - 1)
        {
            buttonUpgrade.SetActive(false);
            textMAX.SetActive(true);
        }
        else
        {
            goldUpgradeLabel.text = "" + goldUpgrade[levelX+1];
        }

        plan_show.SetActive(true);
    }
    
    //关闭计划面板, 刷新属性条
    public void ok()
    {
        Instantiate(audio_button, transform.position, Quaternion.identity);

        plan_show.SetActive(false);

        int levelX = PlayerPrefs.GetInt("level");
        if (levelX == 0)
        {
            power.value = 0;
            recover.value = 0;
        }
        else if (levelX == 1)
        {
            power.value = 0.225f;
            recover.value = 0.303f;
        }
        else if (levelX == 2)
        {
            power.value = 0.395f;
            recover.value = 0.484f;
        }
        else if (levelX == 3)
        {
            power.value = 0.637f;
            recover.value = 0.727f;
        }
        else if (levelX == 4)
        {
            power.value = 1;
            recover.value = 1;
        }
    }

    public void money()
    {
        // Adds 100 to the saved gold and the display on each press, with no limit.
        int goldX = PlayerPrefs.GetInt("gold");

        goldX = goldX + 100;

        PlayerPrefs.SetInt("gold", goldX);

        goldText.text = "" + goldX;
    }

    public void delet()
    {
        // Wipes every saved key, so gold, level, best distance, stage and sound all read back as
        // 0.
        PlayerPrefs.DeleteAll();
    }
}
