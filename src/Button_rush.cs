/*
 * A UI button that, on press, fires its inspector event and sends "rush" to the object tagged
 * Player. The other pointer handlers do nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;


public class Button_rush : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerClickHandler
{
    private GameObject player;
    public float interval = 0.1f;

    [SerializeField]
    private UnityEvent m_OnLongpress = new UnityEvent();

    private void Start()
    {
        // The player is looked up once, so a Player-tagged object must already exist when Start
        // runs.
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Update()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        m_OnLongpress.Invoke();
        // DontRequireReceiver means no error is raised if the player has no rush method.
        player.SendMessage("rush", gameObject, SendMessageOptions.DontRequireReceiver);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }
}
