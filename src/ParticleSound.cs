/*
 * Plays the clip once at volume 0.7 in any frame where the live particle count is higher than in
 * the previous frame. If source is unset, Update does nothing.
 */
using UnityEngine;

public class ParticleSound : MonoBehaviour {

    public AudioClip source;
    public AudioSource player;
    void Start()
    {
        particle = GetComponent<ParticleSystem>();
        player = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!source)
            return;
        var particleCount = particle.particleCount;
        if (particleCount > _numberOfParticles)
        {
            player.PlayOneShot(source, 0.7f);
        }
        // Because the count is stored every frame, a run of 3, 5, 4 plays the clip once.
        _numberOfParticles = particleCount;
    }

    public ParticleSystem particle;
    private int _numberOfParticles = 0;
}
