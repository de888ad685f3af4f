/// <summary>
/// I put the script to the camera component within the project so the project is always in 16:9 ratio.
/// </summary>
using UnityEngine;

// This script will scale the screen and camera based on window resizing to make sure that the camera always
// has enough screen size to show its objects. This should keep the aspect ratio of the camera always 16:9
// by calculating what the new resized screen will be and how much it is to what is what is specified. 

public class AspectRation : MonoBehaviour
{
    // The width to always keep the camera in.
    public float targetaspect1;
    //The height to always keep the camera at.
    public float targetaspect2;
    // The ratio of aspect1 and aspect2.
    public float targetaspect;

    /// <summary>
    /// This runs every frame, so resizing the window is picked up at once.
    /// </summary>
    void Update()
    {

        //Calculate the aspect ratio based on the values.
        targetaspect = targetaspect1 / targetaspect2;
        // Get the current aspect of the resized screen. (Example, if the width is 800 and height is 600,
        //the aspect ratio will be 800/600 or 4:3.)
        float windowaspect = (float)Screen.width / (float)Screen.height;
        //Compare the targeted aspect (16:9) with the window's aspect.
        float scaleheight = windowaspect / targetaspect;
        // Get a reference to the camerea the script includes to.
        Camera camera = GetComponent<Camera>();

        // Checks to see if the window's aspect is narrower than the targeted aspect.
        if (scaleheight < 1.0f)
        {
            // To keep the camera's aspect ratio the same, the normalized aspect will be set to 1 to keep the width of
            // 1 unit (the camera's aspect ratio is always 1:1). 
            Rect rect = camera.rect;
            // Height will be set to the targeted aspect which is 16:9
            rect.width = 1.0f;
            // For a narrower window, such as 4:3 against 16:9, scaleheight is 1.333/1.778, about
            // 0.75, so the view uses 75% of the height.
            rect.height = scaleheight;
            rect.x = 0;
            // This centres the band vertically: (1 - 0.75) / 2 = 0.125 top and bottom.
            rect.y = (1.0f - scaleheight) / 2.0f;

            camera.rect = rect;
        }
        // Otherwise the window's aspect is wider than the targeted aspect.
        else
        {
            // For a wider window, such as 21:9 against 16:9, scaleheight is about 1.31 and width
            // about 0.76, which leaves side bars.
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;

            // To keep the camera's aspect ratio the same, the normalized aspect will be set to 1 to keep the height of
            // 1 unit (the camera's aspect ratio is always 1:1). 
            rect.width = scalewidth;
            rect.height = 1.0f;
            // Width will be set to the targeted aspect which is 16:9
            rect.x = (1.0f - scalewidth) / 2.0f;
            //Height will be set to the targeted aspect which is 16:9
            rect.y = 0;

            camera.rect = rect;
        }
    }
    // This was done to make sure the screen game scene is always 16:9 size (so it won't be stretched out or squished as a fan's screen).
    // This will help in case someone resizes the window (the will not have any problems with the UI and other game's scenes).

}
