// Stand-in for the iTween tween plug-in (not the plug-in itself): nothing is animated over time;
// each call leaves the object where its tween ends.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        easeOutBack,
        linear,
        easeOutElastic
    }

    public enum LoopType
    {
        loop,
        pingPong
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    // A scale-from and a punch both end at the object's own scale.
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
    }

    public static void PunchScale(GameObject target, Hashtable args)
    {
    }

    public static void Stop(GameObject target)
    {
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 scale = args.ContainsKey("scale") ? (Vector3)args["scale"] : target.transform.localScale;
        target.transform.localScale = new Vector3(Value(args, "x", scale.x), Value(args, "y", scale.y), Value(args, "z", scale.z));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 angles = target.transform.eulerAngles;
        target.transform.eulerAngles = new Vector3(Value(args, "x", angles.x), Value(args, "y", angles.y), Value(args, "z", angles.z));
    }

    static float Value(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
    }
}
