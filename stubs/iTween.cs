// Replacement for iTween: MoveTo and RotateTo move an object's position or euler angles there, linearly, over the given time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutBack }

    Vector3 from, to;
    float time, elapsed;
    bool rotate;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>
    /// Any other key, such as an ease type, is ignored here, while iTween applies it.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args) => Begin(target, (Vector3)args["position"], (float)args["time"], false);
    public static void RotateTo(GameObject target, Hashtable args) => Begin(target, (Vector3)args["rotation"], (float)args["time"], true);

    static void Begin(GameObject target, Vector3 to, float time, bool rotate)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = rotate ? target.transform.eulerAngles : target.transform.position;
        tween.to = to;
        tween.time = time;
        tween.rotate = rotate;
    }

    void Update()
    {
        elapsed = Math.Min(elapsed + Engine.DeltaTime, time);
        Vector3 now = from + (to - from) * (elapsed / time);
        if (rotate)
            transform.eulerAngles = now;
        else
            transform.position = now;
        enabled = elapsed < time;
    }
}
