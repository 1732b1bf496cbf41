/*
 * Every 11 to 15 units of travel, with a chance of 4 in 9, spawns the survival prefab 4 units to
 * the side and 6 ahead, with a random tilt and stretched size.
 */
using UnityEngine;

public class createJinjing : MonoBehaviour
{
    public GameObject survival;
    private float distTemp = 3;
    public float createDist = 13f;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.z > distTemp)
        {
            creat();
            distTemp = transform.position.z + Random.Range(createDist - 2, createDist + 2);
        }
    }
    void creat()
    {
        // The integer Range gives 1 to 9, and 6 to 9 pass, so 4 of 9 outcomes spawn.
        if (Random.Range(1, 10) > 5)
        {
            Vector3 createPoint = new Vector3(transform.position.x + 4, 0, transform.position.z + 6);
            GameObject survivalOBJ = Instantiate(survival, createPoint, Quaternion.identity);
            survivalOBJ.transform.eulerAngles += new Vector3(Random.Range(0, 360), 0, 0);
            float ObjSize = Random.Range(0, 0.8f);
            // Only the y and z scale grow, by 0 to 0.8, so the shape is stretched unevenly.
            survivalOBJ.transform.localScale += new Vector3(0, ObjSize, ObjSize);
        }
    }
}
