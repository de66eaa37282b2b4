/*
 * Passes a trigger name to the assigned Animator's SetTrigger.
 */
using UnityEngine;

public class TriggerState : MonoBehaviour
{
    public Animator anim;
    
    public void TriggerAnim(string trig)
    {
        anim.SetTrigger(trig);
    }
}
