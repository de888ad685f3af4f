/*
 * Enables the main camera's FlareLayer and drives the flare Animator's Intense parameter. cam is
 * found by the MainCamera tag in Start, so ShowFlare depends on Start having run first.
 */
using UnityEngine;

public class LightHouse : MonoBehaviour
{

    public Animator flare;
    public GameObject cam;

    // Use this for initialization
    void Start()
    {
        cam = GameObject.FindGameObjectWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowFlare()
    {
        cam.GetComponent<Camera>().GetComponent<FlareLayer>().enabled = true;
    }

    public void HideFlare()
    {

    }

    public void BrightUp(float move)
    {
        print(move);
        flare.SetFloat("Intense", move);
    }

}
