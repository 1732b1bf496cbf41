// Stand-in for the Unity engine's UI, events and pointer handlers (a host that is not rebuilt
// here), with only the members the game's scripts call. A text change is written to the output.

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        string value = "";

        public string text
        {
            get => value;
            set { if (this.value != value) Engine.Write(gameObject.name + ": " + value); this.value = value; }
        }
    }

    public class Slider : MonoBehaviour
    {
        float current;
        public float value { get => current; set => current = System.Math.Clamp(value, 0, 1); }
    }

    public class Image : MonoBehaviour
    {
        Material own;
        public Material material => own ??= new Material();
        internal override void Cloned() { base.Cloned(); own = null; }
    }
}

namespace UnityEngine.Events
{
    /// <summary>An inspector event; no listeners are wired to it here.</summary>
    public class UnityEvent
    {
        public void Invoke() { }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
