using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadingscript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Called every frame, so the menu load is requested repeatedly until the scene switches.
        SceneManager.LoadScene("menuscene");
    }
}
