using UnityEngine;

public class carSpawner : MonoBehaviour
{
    public GameObject[] cars;
    int carNo;
    float timer;

    public float maxPos = 2.20f;
    public float delayTimer = 15f;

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
            // The x range roughly matches the car's clamp range, so every spawn lane can be
            // reached.
            Vector3 carPos = new Vector3(Random.Range(-2.72f, 2.43f), transform.position.y, transform.position.z);
            // The upper bound is exclusive with ints, so only indices 0 to 3 are used and cars
            // needs at least four entries.
            carNo = Random.Range(0, 4);

            Instantiate(cars[carNo], carPos, transform.rotation);

            // Resetting instead of subtracting drops any leftover time, so intervals are slightly
            // longer than delayTimer.
            timer = delayTimer;
        }
    }
}
