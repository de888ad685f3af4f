using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Handles the title-screen buttons: greys the start image and starts the camera zoom.
/// </summary>
public class Start_game : MonoBehaviour {

    public Image image;
    public Color imageColor;
    public Animator mainCamera;
    public Canvas curtains;


    // Use this for initialization
    void Start () {
		

	}

    // When the mainmenu button is pressed..
    public void PressStart()
    {
        image.color = Color.gray;
    }

    //Load animation to go to main game scene..

    public void LoadAnimation()
    {
        // Switching the curtains canvas to world space places it in the scene, so the camera zoom
        // moves past it.
        curtains.renderMode = RenderMode.WorldSpace;
        mainCamera.SetBool("startZoom", true);
    }
}
