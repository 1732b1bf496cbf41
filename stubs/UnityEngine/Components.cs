// Stand-in for the Unity engine's components (a host that is not rebuilt here): scripts,
// animation flags, bodies, box colliders, sound, materials and cameras, with only the members
// the game's scripts call. Nothing is drawn or played aloud.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Cloned() { awoken = started = false; }

        /// <summary>Starts the named IEnumerator method of this script.</summary>
        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName));

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        /// <summary>Stops this script's coroutines of the named IEnumerator method.</summary>
        public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>Keeps the animation flags; no animation is played.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> flags = new Dictionary<string, bool>();
        internal override void Cloned() { flags = new Dictionary<string, bool>(flags); }
        public void SetBool(string name, bool value) => flags[name] = value;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        internal Vector3 velocity;

        /// <summary>A force over one physics step on a body of mass 1.</summary>
        public void AddForce(Vector3 force) => velocity += force * Time.step;
    }

    /// <summary>A box of the given size around the object's position plus center.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool Overlaps(Collider o)
        {
            Vector3 a = transform.position + center, b = o.transform.position + o.center;
            return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y
                && Math.Abs(a.z - b.z) * 2 < size.z + o.size.z;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Texture mainTexture;
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) => colors[name] = value;
    }

    public class Renderer : Component
    {
        Material own;
        public int sortingOrder;

        /// <summary>This renderer's own material.</summary>
        public Material material => own ??= new Material();

        internal override void Cloned() { own = null; }
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }

    /// <summary>An orthographic camera looking across the track: screen x follows world z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float scale = Screen.height / (2 * orthographicSize);
            Vector3 d = p - transform.position;
            return new Vector3(Screen.width / 2 + d.z * scale, Screen.height / 2 + d.y * scale, -d.x);
        }
    }

    /// <summary>The Java bridge; Application.platform is never Android here, so it is never reached.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => default;
        public T GetStatic<T>(string fieldName) => default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
