/*
 * Every 11 to 15 units of travel, spawns the survival prefab 6 units ahead at height 2. This
 * happens only while fewer than 4 "survival_fear" objects exist, and then with a chance of 4 in 9.
 */
using UnityEngine;

public class createSurvival : MonoBehaviour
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
        GameObject[] survivals = GameObject.FindGameObjectsWithTag("survival_fear");
        int surNum = 0;
        // Counts the tagged objects, which matches the array length.
        foreach (GameObject survivalOBJ in survivals)
        {
            surNum += 1;
        }

        // The cap is checked first, then the integer roll from 1 to 9 must exceed 5.
        if ((surNum < 4) && Random.Range(1, 10) > 5)
        {
            Vector3 createPoint = new Vector3(transform.position.x, 2, transform.position.z + 6);
            Instantiate(survival, createPoint, Quaternion.identity);
        }
    }
}
