// Stand-in for iTween: a working replacement of the members the game calls, not iTween's code. ValueTo adds
// a tween to the target object that, after "delay", runs "from" to "to" over "time" seconds with the ease,
// calls SendMessage(onupdate, value) each frame and SendMessage(oncomplete) at the end. Keys match without
// regard to case; the ease may be an EaseType or its name.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutQuad }

    float from, to, time, delay, startTime;
    EaseType ease;
    string onUpdate, onComplete;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = Convert.ToSingle(args["from"]);
        tween.to = Convert.ToSingle(args["to"]);
        tween.time = Convert.ToSingle(args["time"]);
        tween.delay = Convert.ToSingle(args["delay"]);
        tween.ease = args["easetype"] is EaseType ease ? ease : Enum.Parse<EaseType>((string)args["easetype"]);
        tween.onUpdate = (string)args["onupdate"];
        tween.onComplete = (string)args["oncomplete"];
        tween.startTime = Time.time;
    }

    void Update()
    {
        float elapsed = Time.time - startTime - delay;
        if (elapsed < 0) return;

        float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
        float eased = ease == EaseType.linear ? t : t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
        if (onUpdate != null) gameObject.SendMessage(onUpdate, from + (to - from) * eased);
        if (t < 1) return;

        Engine.Destroy(this);
        if (onComplete != null) gameObject.SendMessage(onComplete);
    }
}
