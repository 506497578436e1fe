// Stand-in for the iTween plug-in: only Hash, EaseType.linear and MoveTo along a "path", as the
// book's scripts call them. The object moves from where it stands through the path's nodes at an
// even speed and lands exactly on the last node when "time" is up; a new MoveTo on the same object
// replaces the one running. "orienttopath" and "looktime" are taken but the rotation is left alone.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Vector3[] points;
    /// <summary>The distance along the path from its start to each point.</summary>
    float[] along;
    float time, elapsed;
    bool running;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        Vector3[] path = (Vector3[])args["path"];
        tween.points = new Vector3[path.Length + 1];
        tween.points[0] = target.transform.position;
        path.CopyTo(tween.points, 1);
        tween.along = new float[tween.points.Length];
        for (int i = 1; i < tween.points.Length; i++)
            tween.along[i] = tween.along[i - 1] + (tween.points[i] - tween.points[i - 1]).magnitude;
        tween.time = Convert.ToSingle(args["time"]);
        tween.elapsed = 0f;
        tween.running = true;
    }

    void Update()
    {
        if (!running)
            return;
        elapsed += Time.deltaTime;
        int last = points.Length - 1;
        if (elapsed >= time)
        {
            transform.position = points[last];
            running = false;
            return;
        }
        float distance = along[last] * elapsed / time;
        int i = 1;
        while (i < last && along[i] < distance)
            i++;
        float segment = along[i] - along[i - 1];
        float t = segment > 0f ? (distance - along[i - 1]) / segment : 1f;
        transform.position = points[i - 1] + (points[i] - points[i - 1]) * t;
    }
}
