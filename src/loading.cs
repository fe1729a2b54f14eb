using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour
{
    public GameObject loadingscene;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(_loadingscene());
    }

    // Update is called once per frame
    void Update()
    {
        

    }

    public IEnumerator _loadingscene()
    {
        // The panel is shown for a fixed four seconds, then the menu scene is loaded by name.
        loadingscene.SetActive(true);
        yield return new WaitForSeconds(4f);
        loadingscene.SetActive(false);

        // The menu scene must be in the build settings under this exact name.
        Application.LoadLevel("menuscene");
    }
}
