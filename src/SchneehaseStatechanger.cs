using UnityEngine;

/// <summary>
/// Toggles the animator's standing bool at randomised intervals.
/// </summary>
public class SchneehaseStatechanger : MonoBehaviour
{
    //exposed vars
    public string standingStateName = "standing";
    public float stanceChangeTime = 15f;
    public float stanceChangeVariation = 5f;

    //other vars
    private int idleStateNum;
    private bool standingBool;
    private float timeTarget;
    private Animator animator;

    // Use this for initialization
    void Start ()
    {
        animator = GetComponent<Animator>();
        UpdateTimer();
        InitStance();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(Time.time > timeTarget)
        {
            standingBool = !standingBool;
            animator.SetBool(standingStateName, standingBool);
            UpdateTimer();
        }
    }

    //update timer
    void UpdateTimer()
    {
        // A variation larger than the base time is capped at it, so the target never lands before now.
        if(stanceChangeVariation <= stanceChangeTime)
        {
            // Defaults give 10–20 s. The reversed bounds still yield a value between them.
            timeTarget = Time.time + stanceChangeTime + Random.Range(stanceChangeVariation, -stanceChangeVariation);
        }
        else
        {
            timeTarget = Time.time + stanceChangeTime + Random.Range(stanceChangeTime, -stanceChangeTime);
        }
    }

    //randomize intial stance
    void InitStance()
    {
        // The int overload excludes the upper bound, so this is 0 or 1.
        int rand = Random.Range(0,2);
        // Kept in step with the animator, so the first timer flips the stance.
        standingBool = rand != 0;

        if(rand == 0)
        {
            animator.SetBool(standingStateName, false);
        }
        else
        {
            animator.SetBool(standingStateName, true);
        }
    }
}
