/*
 * Drives an Animator: ShutEyes closes the eyes only for 1, and Derp fires a trigger.
 */
using UnityEngine;

public class BurnieEyeController : MonoBehaviour 
{
	public Animator burnieAniControl;
	
	public void ShutEyes (int closed)
	{
		bool CloseEyes = false;
		if (closed == 1)
		{
			CloseEyes = true;
		}
		burnieAniControl.SetBool("closeEyes",CloseEyes);
	}
	public void Derp ()
	{
		burnieAniControl.SetTrigger("DERP");
	}
}
