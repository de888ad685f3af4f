using UnityEngine;

/// <summary>
/// Forwards an animation event to the MurMaidEvent component in the mouse field.
/// </summary>
public class MouseMadeFade : MonoBehaviour
{

    [SerializeField]
    public MurMaidEvent mouse;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void FadeTheVoice()
    {
        mouse.Fade();
    }
}
