// Stand-in for iTween, the free tween library, which no registry serves: MoveTo, ScaleTo and
// RotateTo with the keys the scripts pass. A tween is a component on the tweened object, advanced
// by the engine's frames, and goes with its scene.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeOutElastic }
    public enum LoopType { pingPong }

    string kind, signature;
    Hashtable args;
    float delay, time, t;
    bool running, local;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i].ToString().ToLower()] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

    // A call the same as the running tween of its kind does nothing; any other replaces it.
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        List<string> keys = new List<string>();
        foreach (DictionaryEntry e in args) keys.Add(e.Key + "=" + e.Value);
        keys.Sort();
        string signature = kind + ":" + string.Join(";", keys);
        foreach (Component c in target.components)
            if (c is iTween running && running.kind == kind)
            {
                if (running.signature == signature) return;
                target.RemoveComponent(running);
                break;
            }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.signature = signature;
        tween.args = args;
        tween.local = args.Contains("islocal") && (bool)args["islocal"];
        tween.delay = Number("delay", 0);
        tween.time = Number("time", 1);

        float Number(string key, float otherwise) { return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise; }
    }

    Vector3 Value
    {
        get
        {
            if (kind == "scale") return transform.localScale;
            if (kind == "move") return local ? transform.localPosition : transform.position;
            return local ? transform.localEulerAngles : transform.eulerAngles;
        }
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "move" && local) transform.localPosition = value;
            else if (kind == "move") transform.position = value;
            else if (local) transform.localEulerAngles = value;
            else transform.eulerAngles = value;
        }
    }

    void Update()
    {
        delay -= Time.deltaTime;
        if (delay > 1e-4f) return;
        if (!running)
        {
            running = true;
            from = to = Value;
            // Only the x, y and z keys set the goal in this stub, while iTween also takes a whole
            // target under position, scale or rotation, which this stub ignores.
            if (args.Contains("x")) to.x = Convert.ToSingle(args["x"]);
            if (args.Contains("y")) to.y = Convert.ToSingle(args["y"]);
            if (args.Contains("z")) to.z = Convert.ToSingle(args["z"]);
        }
        t += Time.deltaTime / time;
        if (t < 1)
        {
            // With no easetype key this stub moves linearly, while iTween defaults to easeOutExpo;
            // the cast here also accepts only the enum, where iTween also takes an ease name as a
            // string.
            float e = Ease(args.Contains("easetype") ? (EaseType)args["easetype"] : EaseType.linear, t);
            Value = new Vector3(from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
            return;
        }
        Value = to;
        if (args.Contains("looptype"))
        {
            Vector3 back = from;
            from = to;
            to = back;
            t = 0;
            return;
        }
        gameObject.RemoveComponent(this);
        if (args.Contains("oncomplete"))
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"]);
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.easeOutBack:
                const float s = 1.70158f;
                t -= 1;
                return t * t * ((s + 1) * t + s) + 1;
            case EaseType.easeOutElastic:
                const float p = 0.3f;
                return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - p / 4) * (2 * Math.PI) / p) + 1);
            default:
                return t;
        }
    }
}
