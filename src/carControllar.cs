/*
 * Moves the player car and tracks its health. Health is counted as hits out of a total of 5 and
 * shown as the health bar fill: enemy cars add a hit and hearts take one away. When the fill
 * reaches zero, time freezes, the pause button gives way to the game-over menu, the engine sound
 * stops, and uiManager and trackmove are told the game is over. Movement reads the keyboard axes
 * when the Android flag is false; otherwise it comes from button handlers that set the Rigidbody
 * velocity.
 */
using UnityEngine;
using UnityEngine.UI;

public class carControllar : MonoBehaviour
{
    public float carSpeed;
    Vector3 position;
    public uiManager ui;
    public trackmove tr;
    public audioManager am;
    bool currentPlateformAndroid;

    Rigidbody2D rb;

    public GameObject GameoverMenu;
    public GameObject pausebutton;

    public Image HealthBar;
    private float fillamount;

    private float total;
    private float hits;

    public float posMax = 1.42f;

    void Awake()
    {
        // Because this is set to true, the keyboard branch in Update never runs and the car moves
        // only through MoveLeft, MoveRight and SetVelocityZero.
        currentPlateformAndroid = true;
    }
    // Start is called before the first frame update
    void Start()
    {
        total = 5;
        fillamount = 1f;
        rb = GetComponent<Rigidbody2D>();
        am.carSound.Play();
        position = transform.position;

        if (currentPlateformAndroid == true)
        {
            Debug.Log("Android");
        }
        else 
        {
            Debug.Log("Windows");
        }
        
    }

    // Update is called once per frame
    void Update()
    {

        if (currentPlateformAndroid == true)
        {
        }

        else
        {
            position.x += Input.GetAxis("Horizontal") * carSpeed * Time.deltaTime;

            position.y += Input.GetAxis("Vertical") * carSpeed * Time.deltaTime;

            position.x = Mathf.Clamp(position.x, -2.73f, 2.44f);
            position.y = Mathf.Clamp(position.y, -3.83f, 0);

            transform.position = position;
        }

        // Re-reads the position after the velocity has moved the car, then clamps it to the road:
        // x from -2.73 to 2.44 and y from -3.83 to 0.
        position = transform.position;
        position.x = Mathf.Clamp(position.x, -2.73f, 2.44f);
        position.y = Mathf.Clamp(position.y, -3.83f, 0);

        transform.position = position;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Enemy car")
        {
            hits++;
            // For example, the third hit gives (5 - 3) / 5 = 0.4.
            HealthBar.fillAmount = (total - hits) / total;
            print("increase");
        }

        else if (col.gameObject.tag == "heart")
        {

            // At a full bar the heart is neither used nor destroyed.
            if (HealthBar.fillAmount == 1)
            {

            }

            else
            {
                // The step of 0.2 equals one hit only while total is 5, which keeps the bar and
                // the hit count in step.
                HealthBar.fillAmount = HealthBar.fillAmount + 0.2f;
                hits = hits - 1; 
                print("decrease");

                Destroy(col.gameObject);
            }



        }

        // Exact float comparison; it works because (total - hits) / total is exactly 0 when hits equals
        // total.
        if (HealthBar.fillAmount == 0)
        {
            // Freezing time stops the spawner timers, physics and the track texture, which
            // is driven by Time.deltaTime.
            Time.timeScale = 0;
            pausebutton.SetActive(false);
            GameoverMenu.SetActive(true);
            am.carSound.Stop();
            ui.gameoveractivited();
            tr.gameover = true;
        }



    }

















    public void MoveLeft()
    {
        rb.velocity = new Vector2(-carSpeed, 0);
    }

    public void MoveRight()
    {
        rb.velocity = new Vector2(carSpeed, 0);
    
    }

    public void SetVelocityZero()
    {
        rb.velocity = Vector2.zero;
    }

    




}
