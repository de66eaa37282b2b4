/*
 * Plays a nose wiggle and a tail wiggle, each on its own random schedule. When a deadline passes,
 * Update fires that animator trigger, plays its clip through an AudioSource added at Start, and
 * draws a new deadline.
 */
using UnityEngine;

public class SchneehasenWiggles : MonoBehaviour
{
    //Exposed vars
    public AudioClip noseWiggleAudioClip;
    public AudioClip tailWiggleAudioClip;
    public float wiggleTimeNose = 3f;
    public float wiggleTimeTail = 2.5f;
    public float randomizePercentage = 0.25f;
    public string noseTrigger = "noseWiggle";
    public string tailTrigger = "TailWiggle";
    public float audioVolume = 0.5f;
    //Other vars
    private AudioSource audioSource;
    private float wiggleNose;
    private float wiggleTail;
    private Animator animator;

    // Use this for initialization
    void Start ()
    {
        // Only reads Time, so it may run before the animator is cached.
        RandomizeTimers();
        animator = GetComponent<Animator>();
        // A new AudioSource is added on every Start. With playOnAwake off, it sounds only through
        // PlayOneShot. Volume is copied once, so later edits to audioVolume have no effect.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;
        audioSource.volume = audioVolume;
    }
	
	// Update is called once per frame
	void Update ()
    {   
        // Each new deadline is measured from the current time, so a slow frame fires each wiggle
        // at most once.
        if(Time.time > wiggleNose)
        {
            animator.SetTrigger(noseTrigger);
            audioSource.PlayOneShot(noseWiggleAudioClip);
            RandomizeTimers("nose");
        }
        
        if(Time.time > wiggleTail)
        {
            animator.SetTrigger(tailTrigger);
            audioSource.PlayOneShot(tailWiggleAudioClip);
            RandomizeTimers("tail");
        }
	}

    //Randomize both timers
    void RandomizeTimers()
    {
        // The delay is the base time plus or minus the given fraction of it. For nose 3 and 0.25,
        // the delay falls between 2.25 and 3.75 seconds; for tail 2.5, between 1.875 and 3.125.
        wiggleNose = Time.time + Random.Range(wiggleTimeNose - (wiggleTimeNose * randomizePercentage), wiggleTimeNose + (wiggleTimeNose * randomizePercentage));
        wiggleTail = Time.time + Random.Range(wiggleTimeTail - (wiggleTimeTail * randomizePercentage), wiggleTimeTail + (wiggleTimeTail * randomizePercentage));
    }

    //Randomize specific timer
    void RandomizeTimers(string type)
    {
        // Only "nose" and "tail" are matched. Any other string prints a message and leaves both
        // timers unchanged.
        if(type == "nose")
        {
            wiggleNose = Time.time + Random.Range(wiggleTimeNose - (wiggleTimeNose * randomizePercentage), wiggleTimeNose + (wiggleTimeNose * randomizePercentage));
        }
        else if(type == "tail")
        {
            wiggleTail = Time.time + Random.Range(wiggleTimeTail - (wiggleTimeTail * randomizePercentage), wiggleTimeTail + (wiggleTimeTail * randomizePercentage));
        }
        else
        {
            print("unrecognised command");
        }
    }
}
