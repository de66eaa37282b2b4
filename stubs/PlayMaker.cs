// Stand-in for PlayMaker (PlayMakerFSM and HutongGames.PlayMaker); not PlayMaker's code. An FSM holds, for
// each event name, the actions of the state that the event leads to, set by the host as PlayMaker's editor
// would. SendEvent logs the event and enters that state: each action's OnEnter runs; Finish marks it finished.
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    readonly Dictionary<string, FsmStateAction[]> states = new Dictionary<string, FsmStateAction[]>();

    public string FsmName = "FSM";

    public void SetState(string eventName, params FsmStateAction[] actions) => states[eventName] = actions;

    public void SendEvent(string eventName)
    {
        Engine.Log("fsm: " + Path + " " + FsmName + " got " + eventName);
        if (!states.TryGetValue(eventName, out FsmStateAction[] actions)) return;
        foreach (FsmStateAction action in actions)
        {
            action.Finished = false;
            action.OnEnter();
        }
    }
}

namespace HutongGames.PlayMaker
{
    public abstract class FsmStateAction
    {
        public bool Finished { get; internal set; }

        public virtual void OnEnter() { }

        public void Finish() => Finished = true;
    }

    public class FsmGameObject
    {
        public GameObject Value { get; set; }
    }

    public enum ActionCategory { ParticleSystem, UnityUIButton }

    public sealed class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(ActionCategory category) { }
    }

    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text) { }
    }

    public sealed class RequiredFieldAttribute : Attribute
    {
    }

    public sealed class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type) { }
    }
}
