using UnityEngine;

/// <summary>
/// Holds the engine sound that carControllar and uiManager start and stop.
/// </summary>
public class audioManager : MonoBehaviour
{
    public AudioSource carSound;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
