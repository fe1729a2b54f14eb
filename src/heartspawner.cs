using UnityEngine;

public class heartspawner : MonoBehaviour
{
    public GameObject heart;
    public float maxPos = 1.41f;

    float timer;
    public float delayTimer = 7f;

    // Start is called before the first frame update
    void Start()
    {
        timer = delayTimer;
    }

    // Update is called once per frame
    void Update()
    {
        timer = timer - Time.deltaTime;

        if (timer < 0)
        {
            // Hearts use a narrower x range than cars, so they stay away from the road edges.
            Vector3 heartPos = new Vector3(Random.Range(-2.02f, 2.02f), transform.position.y, transform.position.z);

            Instantiate(heart, heartPos, transform.rotation);

            // At least one frame passes between spawns, so a small delay still gives only one
            // heart per frame.
            timer = delayTimer;
        }
    }
}
