using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the load is requested again each frame until the "loading" scene
        // replaces this one.
        SceneManager.LoadScene("loading");
    }

    
}
