/*
 * Tracks an enemy's health. Each hit_HP call takes HPdown, and lethal damage sends die, may drop a
 * coin and messages the camera, once only. A non-lethal hit sends hit and shows a bar above the
 * enemy for 1.5 seconds, drawn in OnGUI as a black back with a red fill sized to the remaining
 * health. Receivers of these messages are optional.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HPAI : MonoBehaviour
{

    
    //HP OnGUI 血条
    public float HP = 100;
  
    public float HPdown;
    private float HPAll;

    private bool bloodPlayDO;
    //血条播放

    private GameObject cameraOBJ;

    private bool dieDO = false;
    //Die AI

    public GameObject gold;
    public float goldGailv;
    //Gold 金币

    public Texture2D blood_red;//红色

    public Texture2D blood_black;//黑色

    public bool gameOver;

    // Use this for initialization
    void Start()
    {
        
        cameraOBJ = GameObject.FindWithTag("MainCamera");

        // The HP set in the inspector becomes the maximum used for the bar's ratio.
        HPAll = HP;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void hit_HP()
    {
        HP -= HPdown;
        if (HP < 0 || HP == 0)
        {
            if (dieDO == false)
            {
                // Set before anything else, so later hits on a dead enemy only lower HP.
                dieDO = true;

                gameObject.SendMessage("die", gameObject, SendMessageOptions.DontRequireReceiver);

                // Integer roll of 0 to 99: a goldGailv of 30 drops a coin on 30 rolls of 100.
                if (goldGailv > Random.Range(0, 100))
                {
                    Instantiate(gold, transform.position, Quaternion.identity);
                }

                GameObject cameraOBJ = GameObject.FindGameObjectWithTag("MainCamera");
                cameraOBJ.SendMessage("camera_jump", gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            if (dieDO == false)
            {
                gameObject.SendMessage("hit", gameObject, SendMessageOptions.DontRequireReceiver);

                bloodPlayDO = true;
                StopCoroutine("waitBloodPlay");
                StartCoroutine("waitBloodPlay");
            }
        }

    }

    IEnumerator waitBloodPlay()
    {
        yield return new WaitForSeconds(1.5f);

        bloodPlayDO = false;
    }

    void OnGUI()
    {
        if (gameOver)
        {
            return;
        }

        if (bloodPlayDO)
        {
            Vector3 v3 = new Vector3(transform.position.x, transform.position.y + 0.8f, transform.position.z);
            Vector2 v2 = cameraOBJ.GetComponent<Camera>().WorldToScreenPoint(v3);//取得界面的坐标, 代替this.camera.main.WorldToScreenPoint;

            // Screen y starts at the bottom and GUI y at the top, so y is flipped.
            v2 = new Vector2(v2.x, Screen.height - v2.y);

            // Integer arithmetic scales a 100-pixel bar for a 1280 width: 1920 gives a bar 150
            // wide and 15 high.
            float bloodLength = Screen.width * 100 / 1280;
            float bloodHeigh = bloodLength / 10;

            if (HP < 0)
            {
                HP = 0;
            }

            // For example, 40 of 100 HP fills 60 of 150 pixels.
            float RedLength = bloodLength * HP / HPAll;//血大于0小于最大值

            //游戏中绘制实际的黑色背景, new Rect血条实际位置, v2.x为传进去的敌人的具体x坐标, v2.y为y坐标,
            GUI.DrawTexture(new Rect(v2.x - (bloodLength / 2), v2.y - bloodHeigh, bloodLength, bloodHeigh), blood_black);

            //游戏中绘制一条红色条, 长度随血量改变
            GUI.DrawTexture(new Rect(v2.x - (bloodLength / 2), v2.y - bloodHeigh, RedLength, bloodHeigh), blood_red);
        }
    }
}
