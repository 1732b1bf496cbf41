/*
 * A hold-to-speed-up button: pressing fires the inspector event and sends "fast" to the
 * Player-tagged object, and releasing sends "fastOff". Exit and click do nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;


public class buttonFast : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerClickHandler
{
    private GameObject player;
    public float interval = 0.1f;

    [SerializeField]
    private UnityEvent m_OnLongpress = new UnityEvent();

    private void Start()
    {
        // Looked up once at Start; the Player-tagged object must exist by then.
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        m_OnLongpress.Invoke();
        player.SendMessage("fast", gameObject, SendMessageOptions.DontRequireReceiver);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // The EventSystem delivers pointer-up to the object that received the press, so "fastOff"
        // is sent even if the finger slid off the button.
        player.SendMessage("fastOff", gameObject, SendMessageOptions.DontRequireReceiver);
    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }
}
