/*
 * Sets draw order on start. For UI it forces an overriding Canvas with sortingOrder equal to
 * order; otherwise it gives that order to every Renderer under this object.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;

    void Start()
    {
        if (isUI)
        {
            Canvas canvas = GetComponent<Canvas>();
            // Adds a Canvas when none exists, so overrideSorting has one to act on.
            if (canvas == null) canvas = gameObject.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        else
        {
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            foreach (Renderer render in renderers)
            {
                render.sortingOrder = order;
            }
        }
    }
}
