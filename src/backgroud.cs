/*
 * Picks a background texture from a saved index, wrapped into the texture array, and then, while
 * begun, scrolls the object against the player's speed. When z drops below 1 it jumps back to a
 * fixed position. begin and win switch the scrolling on and off.
 */
using UnityEngine;

public class backgroud : MonoBehaviour
{
    float speed;
    public GameObject player;

    public Texture[] backgroudtex;

    private bool beginDO;

    void Start()
    {
        Renderer rend = gameObject.GetComponent<Renderer>();
        int t = PlayerPrefs.GetInt("plantNum");
        if (t > backgroudtex.Length - 1)
        {
            // Wraps the index into range: with t = 7 and 3 textures, 7 - 2*3 = 1.
            t -= Mathf.FloorToInt(t / backgroudtex.Length) * backgroudtex.Length;
        }
        rend.material.mainTexture = backgroudtex[t];
    }

    public void begin()
    {
        beginDO = true;
    }

    public void win()
    {
        beginDO = false;
    }

    void Update()
    {
        if (beginDO)
        {
            control controlAI = player.GetComponent<control>();
            // Half the player's speed, negated, so the background runs the opposite way.
            speed = -controlAI.speedTemp / 2;
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
            if (transform.localPosition.z < 1)
            {
                transform.localPosition = new Vector3(-10, transform.localPosition.y, 8);
            }

        }
    }
}
