/*
 * Forwards animation events to a global PlayMaker FSM and to the animation and sound FSMs of each
 * selected character. A CharacterSelectedMessage replaces the character list. The start event
 * fires once, StartAnimationDelay seconds after Start. Each tap of the action button sends a kill
 * or a spawn event, alternating between the two.
 */
using System.Collections.Generic;
using UnityEngine;

public class InteractionController : MonoBehaviour
{
    public PlayMakerFSM GlobalFSM;
    public string StartAnimationEvent = "START_ANIMATION";
    public string CharacterKillEvent = "KILL_CHARACTER";
    public string CharacterSpawnEvent = "SPAWN_CHARACTER";
    public float StartAnimationDelay = 1.0f;

    private List<CharacterModel> characters;
    private bool isDead;

    public void Awake()
    {
        // Starting with an empty list lets the loops run harmlessly if no selection message has
        // arrived.
        characters = new List<CharacterModel>();
        CodeControl.Message.AddListener<CharacterSelectedMessage>(OnCharacterModelSelectedHandler);
    }

    public void Start()
    {
        // Invoke calls the method by name after the delay in seconds; it uses whichever character
        // list is current at that moment.
        Invoke("StartAnimation", StartAnimationDelay);
    }

    public void OnDestroy()
    {
        CodeControl.Message.RemoveListener<CharacterSelectedMessage>(OnCharacterModelSelectedHandler);
    }

    protected void OnCharacterModelSelectedHandler(CharacterSelectedMessage msg)
    {
        // Replaces the list reference rather than adding to the existing list.
        characters = msg.Models;
    }

    protected void StartAnimation()
    {
        SendEventToFSM(GlobalFSM, StartAnimationEvent);

        foreach (CharacterModel model in characters)
        {
            SendEventToFSM(model.AnimationFSM, StartAnimationEvent);
            SendEventToFSM(model.SoundFSM, StartAnimationEvent);
        }
    }

    public void OnActionButtonTappedHandler()
    {
        // isDead starts false, so the first tap sends the kill event, the second sends the spawn
        // event, and so on.
        string eventName = isDead ? CharacterSpawnEvent : CharacterKillEvent;

        SendEventToFSM(GlobalFSM, eventName);

        foreach (CharacterModel model in characters)
        {
            SendEventToFSM(model.AnimationFSM, eventName);
            SendEventToFSM(model.SoundFSM, eventName);
        }

        // The flag flips only after every FSM has received the event.
        isDead = !isDead;
    }

    private void SendEventToFSM(PlayMakerFSM fsm, string eventName)
    {
        // Null FSMs are skipped, so a character may lack an animation FSM or a sound FSM.
        if (fsm != null)
        {
            fsm.SendEvent(eventName);
        }
    }
}
