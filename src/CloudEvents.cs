using UnityEngine;

/// <summary>
/// Turns a tap on the storm cloud into StartFog, which the story waits for before the fog and rain.
/// </summary>
public class CloudEvents : MonoBehaviour
{
    public static event Touchmanager.ClickAction StartFog;

    private void OnEnable()
    {
        Touchmanager.GoStorm += Storm;
    }

    private void OnDisable()
    {
        Touchmanager.GoStorm -= Storm;
    }

    public void Storm()
    {
        StartFog?.Invoke();
    }
}
