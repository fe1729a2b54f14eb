/*
 * Runs the menu scene. On start, a loading panel shows for five seconds and then the menu panel
 * replaces it. The play handler hides the menu, shows the loading panel and loads build index 1
 * after another five seconds. The other handlers quit the app or open store pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_script : MonoBehaviour
{
    public GameObject loadingscene;
    public GameObject menu;

    // Start is called before the first frame update
    void Start()
    {
        // Time scale persists across scene loads, and a level may have left it at 0; the
        // five-second waits here use scaled time and would not finish.
        Time.timeScale = 1;
        StartCoroutine(_lodingscene());
    }

    public IEnumerator _lodingscene()
    {
        yield return new WaitForSeconds(5f);
        loadingscene.SetActive(false);

        menu.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Loading()
    {
        yield return new WaitForSeconds(5f);
        loadingscene.SetActive(true);
        Application.LoadLevel(1);
    }



    public void nextlevel()
    {
        menu.SetActive(false);
        loadingscene.SetActive(true);
        // This starts the coroutine by its name as a string, so renaming Loading breaks it without
        // a compile error.
        StartCoroutine("Loading");
        

    }

    public void Quit()
    {
        Application.Quit();
    }

    public void rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.roadgame");
    }

    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example_Developer");
    }


}
