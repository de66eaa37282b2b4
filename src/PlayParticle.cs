/*
 * Starts all listed particle systems at once, or a single one by array index.
 */
using UnityEngine;

public class PlayParticle : MonoBehaviour {

    public ParticleSystem[] particles;

	void FireParticle () {
        foreach (ParticleSystem particle in particles)
        {
            particle.Play();
        }
	}

    void FireSingle(int i)
    {
        particles[i].Play();
    }

}
