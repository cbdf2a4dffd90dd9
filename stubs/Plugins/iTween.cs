// Stand-in for the iTween add-on, written from its callers: ScaleTo moves localScale to the target
// over "time" seconds through the frame loop.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutExpo }

    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>A new scale on the same object replaces the one still running.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween running = target.GetComponent<iTween>();
        if (running != null) Destroy(running);
        Vector3 now = target.transform.localScale;
        iTween tween = target.AddComponent<iTween>();
        tween.from = now;
        tween.to = new Vector3(Get(args, "x", now.x), Get(args, "y", now.y), Get(args, "z", now.z));
        tween.duration = Get(args, "time", 1f);
    }

    static float Get(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1 : Clamp01(elapsed / duration);
        // easeOutExpo
        float k = t >= 1 ? 1 : 1 - (float)System.Math.Pow(2, -10 * t);
        transform.localScale = from + (to - from) * k;
        if (t >= 1) Destroy(this);
    }

    static float Clamp01(float v) { return v < 0 ? 0 : (v > 1 ? 1 : v); }
}
