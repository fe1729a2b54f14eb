/*
 * Keeps the score and the pause state for a level. The score goes up by one every half second,
 * starting after one second, until gameoveractivited stops it, and Update writes it to the text
 * each frame. Pause and Resume switch the time scale, the engine sound and the pause menu, and the
 * other buttons load scenes or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class uiManager : MonoBehaviour
{
    public Text scoreText;
    public audioManager AudioManager;

    bool paused;
    bool gameover;
    int score;

    public GameObject PauseMenu;
    public GameObject lodingscene;
    public GameObject pausebutton;

    // Start is called before the first frame update
    void Start()
    {
        gameover = false;
        score = 0;
        // Invoke runs on scaled time, so scoring halts while time scale is 0.
        InvokeRepeating("scoreUpdate", 1, 0.5f);

        // A restart from the pause or game-over state loads the scene with time scale still at 0.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = ". " + score;
    }

    void scoreUpdate() 
    {
        if(!gameover)
        score++;
    }

    public void gameoveractivited()
    {
        gameover = true;
    }

    public void Restart()
    {
        Application.LoadLevel("level1");
        pausebutton.SetActive(true);

    }

    public void exit()
    {
        Application.Quit();
    }


    public void Pause()
    {
        Time.timeScale = 0;
        paused = true;
        AudioManager.carSound.Stop();
        pausebutton.SetActive(false);

        PauseMenu.SetActive(true);
        
        
    }
    
   
    
  

    public void Resume()
    {
        Time.timeScale = 1;
        PauseMenu.SetActive(false);
        AudioManager.carSound.Play();
        pausebutton.SetActive(true);

    }

    public void menu()
    {
        Application.LoadLevel("menuscene");

    }

    public void Play()
    {
        Application.LoadLevel("level1");

    }

}
