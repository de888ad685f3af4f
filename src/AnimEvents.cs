using UnityEngine;

/// <summary>
/// Raised by animation events on RoRo: OnClicked brings the hat back, AnimeDone ends the storm.
/// </summary>
public class AnimEvents : MonoBehaviour
{
    public static event Touchmanager.ClickAction OnClicked;
    public static event Touchmanager.ClickAction AnimeDone;

    public void Clicked()
    {
        OnClicked?.Invoke();
    }

    public void Done()
    {
        AnimeDone?.Invoke();
    }
}
