using UnityEngine;

/// <summary>
/// Holds the clip that Touchmanager plays when this object is tapped.
/// </summary>
public class AudioClipScript : MonoBehaviour
{
    public AudioClip clip;
}
