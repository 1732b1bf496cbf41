/*
 * Spins about its own X axis at speedRotate degrees per second, reversed, and each frame moves
 * each platform onto its matching anchor point.
 */
using UnityEngine;

public class zhangai06_motianlun : MonoBehaviour
{
    public float speedRotate;
    public Transform[] point;
    public Transform[] pingtai;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.right * Time.deltaTime * (-speedRotate));
        // point needs at least pingtai.Length entries.
        for (int i = 0; i < pingtai.Length; i++)
        {
            pingtai[i].position = point[i].position;
        }
    }
}
