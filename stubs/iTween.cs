// Stand-in for iTween, the tween library: scale and value tweens run over scaled game time as
// components on their target, with a linear ease. The camera fade is a rendering effect and does nothing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { spring }
    public enum LoopType { loop }

    Hashtable args;
    Vector3 from, to;
    float elapsed, delay, time;
    bool isValue, done;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Sets the scale given and animates back to the object's own scale.</summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 own = target.transform.localScale;
        target.transform.localScale = Scale(own, args);
        Launch(target, args, target.transform.localScale, own, false);
    }

    public static void ScaleTo(GameObject target, Hashtable args) =>
        Launch(target, args, target.transform.localScale, Scale(target.transform.localScale, args), false);

    /// <summary>Sends OnUpdate with the value from "from" to "to" to OnUpdateTarget each frame.</summary>
    public static void ValueTo(GameObject target, Hashtable args) =>
        Launch(target, args, new Vector3(Number(args, "from", 0), 0, 0), new Vector3(Number(args, "to", 0), 0, 0), true);

    public static void CameraFadeAdd() { }

    public static void CameraFadeFrom(float amount, float time) { }

    static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static Vector3 Scale(Vector3 s, Hashtable args) => new Vector3(Number(args, "x", s.x), Number(args, "y", s.y), Number(args, "z", s.z));

    static void Launch(GameObject target, Hashtable args, Vector3 from, Vector3 to, bool isValue)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.from = from;
        tween.to = to;
        tween.isValue = isValue;
        tween.delay = Number(args, "delay", 0);
        tween.time = Number(args, "time", 1);
    }

    void Update()
    {
        if (done) return;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float t = time <= 0 ? 1 : Mathf.Clamp((elapsed - delay) / time, 0, 1);
        Vector3 now = t >= 1 ? to : from + (to - from) * t;
        if (isValue) ((GameObject)args["OnUpdateTarget"]).SendMessage((string)args["OnUpdate"], now.x);
        else transform.localScale = now;
        if (t < 1) return;
        if (Equals(args["looptype"], LoopType.loop)) elapsed = delay;
        else done = true;
    }
}
