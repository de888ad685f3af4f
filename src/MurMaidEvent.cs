using System.Collections;
using UnityEngine;

/// <summary>
/// Sings the mermaid's voice when she is tapped; Fade lowers it to silence and stops it.
/// </summary>
public class MurMaidEvent : MonoBehaviour
{
    public AudioSource voice;
    public float approxSecondsToFade;
    float volume;

    void Awake()
    {
        // The voice's own volume, which a new song starts at again after a fade.
        volume = voice.volume;
    }

    private void OnEnable()
    {
        Touchmanager.MurClicked += Sing;
    }

    private void OnDisable()
    {
        Touchmanager.MurClicked -= Sing;
    }

    public void Sing()
    {
        StopCoroutine("FadeOut");
        voice.volume = volume;
        voice.Play();
    }

    public void Fade()
    {
        StartCoroutine("FadeOut");
    }

    IEnumerator FadeOut()
    {
        while (voice.volume > 0)
        {
            voice.volume -= (Time.deltaTime / approxSecondsToFade);
            yield return null;
        }
        voice.Stop();
    }
}
