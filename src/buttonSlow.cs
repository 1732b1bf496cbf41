/*
 * A hold-to-slow-down button: pressing fires the inspector event and sends "slow" to the
 * Player-tagged object, and releasing sends "slowOff". Exit and click do nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;


public class buttonSlow : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerClickHandler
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
        player.SendMessage("slow", gameObject, SendMessageOptions.DontRequireReceiver);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Pointer-up goes to the pressed object even after the pointer leaves it, so "slowOff"
        // always pairs with the press.
        player.SendMessage("slowOff", gameObject, SendMessageOptions.DontRequireReceiver);
    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }
}
