/*
 * Gives each spawned coin a random look: golds() sets its size and, in most cases, an idle
 * animation and a new facing.
 */
using UnityEngine;

public class gold : MonoBehaviour
{
    private Animator animator;


    public GameObject animatorOBJ;

    // Use this for initialization
    void Start()
    {

    }

    public void golds()
    {
        // Integer Random.Range excludes the max, so 0 to 5 is drawn and 2 to 5 passes: four
        // chances in six.
        if (Random.Range(0, 6) > 1)
        {
            animator = animatorOBJ.GetComponent<Animator>();
            animator.SetBool("stand2", true);

            // Adds 0 to 179 degrees of yaw.
            transform.eulerAngles += new Vector3(0, Random.Range(0, 180), 0);
        }


        float randomScale = Random.Range(0.5f, 1f);
        transform.localScale = new Vector3(randomScale, randomScale, randomScale);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
