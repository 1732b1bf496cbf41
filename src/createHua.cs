/*
 * Drops a randomly scaled hua prefab just behind the object every createDist to createDist+0.2
 * units of forward travel. The prefab index comes from huaNum, which control changes with the
 * speed mode.
 */
using UnityEngine;

public class createHua : MonoBehaviour
{
    private float distTemp;
    public float createDist = 5f;
    public GameObject[] hua;
    public int huaNum;
    // Start is called before the first frame update
    void Start()
    {
        distTemp = transform.position.z + createDist;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.z > distTemp)
        {
            creat();
            // The threshold advances even when creat spawns nothing, so any spot passed while
            // airborne is skipped.
            distTemp = transform.position.z + Random.Range(createDist, createDist + 0.2f);
        }
    }
    void creat()
    {
        // Spawns only when y is below 0.01, near ground level. huaNum must be a valid index into
        // hua.
        if (transform.position.y < 0.01f)
        {
            Vector3 createPoint = new Vector3(transform.position.x, 0, transform.position.z - 0.1f);
            GameObject huaOBJ = Instantiate(hua[huaNum], createPoint, Quaternion.identity);
            float huaSize = Random.Range(0.5f, 1.2f);
            huaOBJ.transform.localScale = new Vector3(huaSize, huaSize, huaSize);
        }
    }
}
