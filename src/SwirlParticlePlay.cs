using UnityEngine;

public class SwirlParticlePlay : MonoBehaviour {

    /// <summary>
    /// All snowflake systems are started and stopped together.
    /// </summary>
    public ParticleSystem[] snowflakes;

    //function to play array of particles
    void PlayParticles()
    {
        foreach (ParticleSystem snowflake in snowflakes)
        {
            snowflake.Play();
        }
    }

    //function to stop array of particles
    void StopParticles()
    {
        // Stop() with no arguments stops emitting but lets existing particles live out their
        // lifetime.
        foreach (ParticleSystem snowflake in snowflakes)
        {
            snowflake.Stop();
        }
    }
}
