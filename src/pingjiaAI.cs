/*
 * Rates how quickly the player crosses a trigger zone. Entry stores the time, and exit compares
 * the elapsed time against two thresholds. It spawns a rating effect at the player's position, and
 * for the two better grades it also sends a message to the player's object.
 */
using UnityEngine;

public class pingjiaAI : MonoBehaviour
{
    /// <summary>
    /// Time.time of the player's latest entry, read back on exit.
    /// </summary>
    private float timeTemp;
    public float timeveryGood;
    public float timegood;
    public float timeOK;
    public GameObject veryGood;
    public GameObject good;
    public GameObject OK;
    public bool showTime;
    private slider_pingjia slider;

    // Use this for initialization
    void Start()
    {
        slider = FindObjectOfType<slider_pingjia>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            timeTemp = Time.time;
            slider.begin();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            slider.stop();
            // The thresholds are tested in order, so timeveryGood should be below timegood; e.g.
            // with 1 and 2, a 1.5 s crossing falls to the good branch.
            if (Time.time - timeTemp < timeveryGood)
            {
                Object.Instantiate(veryGood, other.transform.position, Quaternion.identity);
                other.SendMessage("pjVeryGood",gameObject,SendMessageOptions.DontRequireReceiver);

            }
            else if (Time.time - timeTemp < timegood)
            {
                Object.Instantiate(good, other.transform.position, Quaternion.identity);
                other.SendMessage("pjGood", gameObject, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                // Any slower crossing gets the OK effect and sends no message.
                Object.Instantiate(OK, other.transform.position, Quaternion.identity);
            }

            if(showTime)
            print(Time.time - timeTemp);
        }
    }
}
