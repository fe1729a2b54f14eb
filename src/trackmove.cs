using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class trackmove : MonoBehaviour
{
    Vector2 offset;
    public bool gameover=false;
    float speed=0.6f;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(increasespeed());
    }

    // Update is called once per frame
    void Update()
    {
        
        // Each frame adds its distance, Time.deltaTime times the current speed, to the
        // texture offset.
        offset =  new Vector2(0f, offset.y + Time.deltaTime * speed);

        // Reading material clones the material for this renderer instead of changing the shared
        // asset.
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }

    public IEnumerator increasespeed()
    {
        while(gameover==false)
        {
            // Every five seconds the speed rises by 0.1, for example from 0.6 to 1.1 after 25
            // seconds.
        yield return new WaitForSeconds(5f);
            speed =  speed+ 0.1f;


        }
    }




}
