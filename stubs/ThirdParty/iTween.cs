// Stand-in for iTween: MoveTo / ScaleTo tweens, each run by an iTween component added to the target (its Update).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInQuad, easeOutExpo }
    public enum LoopType { none, pingPong }

    bool scale, started, reverse;
    Vector3 from, to;
    float time = 1f, speed, elapsed;
    EaseType ease = EaseType.easeOutExpo;
    LoopType loop;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, false, (Vector3)args["position"], args); }

    public static void ScaleTo(GameObject target, Vector3 scale, float time) { Launch(target, true, scale, Hash("time", time)); }

    static void Launch(GameObject target, bool scale, Vector3 to, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>())
            if (old.scale == scale) { old.enabled = false; Destroy(old); }
        iTween t = target.AddComponent<iTween>();
        t.scale = scale;
        t.to = to;
        // Only time, speed, easetype and looptype are read here; other iTween keys such as delay
        // or oncomplete are ignored, unlike iTween.
        if (args.ContainsKey("time")) t.time = Convert.ToSingle(args["time"]);
        if (args.ContainsKey("speed")) t.speed = Convert.ToSingle(args["speed"]);
        if (args.ContainsKey("easetype")) t.ease = (EaseType)args["easetype"];
        if (args.ContainsKey("looptype")) t.loop = (LoopType)args["looptype"];
    }

    void Update()
    {
        if (!started)
        {
            started = true;
            from = scale ? transform.localScale : transform.position;
            if (speed > 0) time = Vector3.Distance(from, to) / speed;
        }
        elapsed += Time.deltaTime;
        float p = time > 0 ? Math.Min(elapsed / time, 1f) : 1f;
        float e = reverse ? 1f - p : p;
        e = p >= 1f ? e : ease == EaseType.easeInQuad ? e * e : 1f - (float)Math.Pow(2, -10 * e);
        Vector3 v = from + (to - from) * e;
        if (scale) transform.localScale = v; else transform.position = v;
        if (p < 1f) return;
        if (loop == LoopType.pingPong) { reverse = !reverse; elapsed = 0; }
        else Destroy(this);
    }
}
