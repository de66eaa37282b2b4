/*
 * Plays one ParticleSystem from the array, chosen by its index.
 */
using UnityEngine;

public class TriggerParticles : MonoBehaviour {

    public ParticleSystem[] particles;

    public void TriggerParticle(int particleSystem)
    {
        particles[particleSystem].Play();
    }

}
