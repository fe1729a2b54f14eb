using UnityEngine;

/// <summary>
/// Has no behaviour of its own; the game over menu is shown by carControllar.
/// </summary>
public class gameover : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
