/*
 * Receives calls that show or hide a child object and start or stop a particle system; only state
 * 1 shows the object.
 */
using UnityEngine;

public class ActivateFoodItem : MonoBehaviour 
{
	public GameObject activeObject;
	public ParticleSystem eatParticles;
	
	void ActivateSubobject (int state)
	{
		bool active = true;
		
		if (state <= 0 || state > 1)
		{
			active = false;
		}
		
		if (state == 1)
		{
			active = true;
		}
		
		activeObject.SetActive(active);
	}	
	void StartEatParticles ()
	{
		eatParticles.Play();
	}
	
	void StopEatParticles ()
	{
		eatParticles.Stop();
	}
}
