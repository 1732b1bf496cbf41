/*
 * Spawns obstacles, creatures and pets ahead of the object it sits on as it passes distance
 * thresholds, and picks the pursuer at the start. Start maps plantNum to the number of eligible
 * enemy prefabs and places a boss at z -8. Update calls creat each time z passes distTemp, and
 * creat sets the next threshold. begin and button_pet manage a pet button that costs 100 gold
 * stored in PlayerPrefs.
 */
using UnityEngine;

public class createAI : MonoBehaviour
{
    public GameObject[] bossObj;
    public GameObject[] enemy;
    public GameObject survival;
    public GameObject pet;
    public float[] distStep;
    private int step;
    private float distTemp = 8;
    public float createDist = 5f;
    public float beginCreateTime = 3f;
    private int createNum;
    private int createNumTemp;
    int survivalNum = 1;
    int petNum = 1;
    public GameObject buttonPet;
    public GameObject pet_button;
    // Start is called before the first frame update
    void Start()
    {
        buttonPet.SetActive(false);
        int nowStep = PlayerPrefs.GetInt("plantNum");
        // step is the exclusive upper bound on the enemy index; for example, plantNum 2 allows
        // indices 0 to 9, so enemy needs at least step entries.
        if (nowStep > 4)
        { step = 18; }
        else if (nowStep == 4)
        { step = 16; }
        else if (nowStep == 3)
        { step = 13; }
        else if (nowStep == 2)
        { step = 10; }
        else if (nowStep == 1)
        { step = 7; }
        else if (nowStep == 0)
        { step = 3; }
        // Levels above 2 get a random boss, and lower levels use the boss at index plantNum.
        if (nowStep > 2)
        {
            int x = Random.Range(0, bossObj.Length);
            Instantiate(bossObj[x], new Vector3(0, 0, -8), Quaternion.identity);

        }
        else
        {
            Instantiate(bossObj[nowStep], new Vector3(0, 0, -8), Quaternion.identity);

        }
    }

    // Update is called once per frame
    void Update()
    {
        
        if (transform.position.z > distTemp)
        {
            creat();
         }
        
    }
    public void begin()
    {
        int goldX = PlayerPrefs.GetInt("gold");
        // The pet button appears only with 100 or more stored gold.
        if ( goldX > 100||goldX==100)
        { buttonPet.SetActive(true); }
    }
    void creat()
    {
        survivalNum++;
        petNum++;
        Vector3 createPoint = new Vector3(transform.position.x, 0, transform.position.z + Random.Range(10, 15));
        // The count is compared with a fresh integer from 4 to 6, so a creature comes after at
        // least 4 spawns. With createDist 5, the next threshold is 2 units behind, so the next
        // frame spawns again.
        if (survivalNum >Random.Range(4,7) )
        {
            Instantiate(survival, createPoint, Quaternion.identity);
            survivalNum = 1;
            distTemp = transform.position.z + createDist-7;
        }
        else if (petNum > Random.Range(20, 30))
        {
            Instantiate(pet, createPoint, Quaternion.identity);
            petNum = 1;
            distTemp = transform.position.z + Random.Range(createDist - 2, createDist + 2);
        }
        else
        {
            // Rerolls until the index differs from the last one, so the same obstacle never
            // appears twice in a row; this needs step to be at least 2 to finish.
            while (createNumTemp == createNum)
            { createNum = Random.Range(0, step); }
            Instantiate(enemy[createNum], createPoint, Quaternion.identity);
            createNumTemp = createNum;
            // The float Range gives a gap of 3 to 7 units with the default createDist.
            distTemp = transform.position.z + Random.Range(createDist - 2, createDist + 2);
        }
        
    }
    public void button_pet()
    {
        // The pet is placed 1 unit ahead, and 100 gold is deducted from the stored total.
        Vector3 createPoint = new Vector3(transform.position.x, 0, transform.position.z + 1);
        Instantiate(pet_button, createPoint, Quaternion.identity);
        buttonPet.SetActive(false);
        int goldX= PlayerPrefs.GetInt("gold");
        PlayerPrefs.SetInt("gold", goldX - 100);
    }
}
