// Stand-in for the iTween plug-in: FadeTo, ScaleTo, MoveTo (also along a path), MoveFrom and RotateTo as a component
// on the target that runs each frame, with delay, ping-pong looping and oncomplete; every ease runs linear.
// iTweenPath holds a named list of nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each tween is a component on its target: Launch removes a running one of the same kind, and
/// Update moves the elapsed share of time along straight legs between the stored nodes (iTween
/// curves a path of several nodes), then reverses for ping-pong or removes itself and sends
/// oncomplete.
/// </summary>
public class iTween : MonoBehaviour
{
    /// <summary>
    /// No ease is ever read, so every tween runs linear, unlike iTween, whose default ease is
    /// easeOutExpo.
    /// </summary>
    public enum EaseType { linear, easeOutExpo, easeInOutExpo }

    string kind, oncomplete;
    GameObject oncompletetarget;
    float time = 1, delay, elapsed;
    bool pingPong, backward;
    Vector3[] path;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static void Launch(GameObject target, string kind, Hashtable args, params Vector3[] path)
    {
        Stop(target, kind);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.path = path;
        if (args.ContainsKey("time")) tween.time = Convert.ToSingle(args["time"]);
        if (args.ContainsKey("delay")) tween.delay = Convert.ToSingle(args["delay"]);
        tween.pingPong = args.ContainsKey("looptype") && args["looptype"].ToString() == "pingPong";
        tween.oncomplete = (string)args["oncomplete"];
        tween.oncompletetarget = (GameObject)args["oncompletetarget"] ?? target;
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        float from = target.renderer.material.color.a;
        Launch(target, "fade", args, new Vector3(from, 0, 0), new Vector3(Convert.ToSingle(args["alpha"]), 0, 0));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", args, target.transform.localScale, (Vector3)args["scale"]);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        List<Vector3> nodes = new List<Vector3> { target.transform.position };
        if (args.ContainsKey("path")) nodes.AddRange((Vector3[])args["path"]);
        else nodes.Add((Vector3)args["position"]);
        Launch(target, "move", args, nodes.ToArray());
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Vector3 to = target.transform.position;
        target.transform.position = (Vector3)args["position"];
        Launch(target, "move", args, (Vector3)args["position"], to);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, "rotate", args, target.transform.rotation.eulerAngles, (Vector3)args["rotation"]);
    }

    public static void Stop(GameObject target) { Stop(target, null); }

    static void Stop(GameObject target, string kind)
    {
        foreach (iTween t in target.GetComponents(typeof(iTween)))
            if (kind == null || t.kind == kind) Destroy(t);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float t = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
        Apply(backward ? 1 - t : t);
        if (t < 1) return;
        if (pingPong)
        {
            backward = !backward;
            elapsed = delay;
            return;
        }
        Destroy(this);
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }

    void Apply(float t)
    {
        Vector3 v = Along(t);
        if (kind == "fade")
            foreach (Material m in renderer.materials) m.color = new Color(m.color.r, m.color.g, m.color.b, v.x);
        else if (kind == "scale") transform.localScale = v;
        else if (kind == "move") transform.position = v;
        else transform.rotation = Quaternion.Euler(v);
    }

    /// <summary>The point at fraction t of the way along the nodes, by length.</summary>
    Vector3 Along(float t)
    {
        float total = 0;
        for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
        float left = t * total;
        for (int i = 1; i < path.Length; i++)
        {
            float leg = Vector3.Distance(path[i - 1], path[i]);
            if (left <= leg && leg > 0) return Vector3.Lerp(path[i - 1], path[i], left / leg);
            left -= leg;
        }
        return path[path.Length - 1];
    }
}

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    /// <summary>The nodes of the path of that name in the scene.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        foreach (GameObject go in Engine.Objects())
        {
            iTweenPath p = go.GetComponent<iTweenPath>();
            if (p != null && p.pathName == requestedName) return p.nodes.ToArray();
        }
        return null;
    }
}
