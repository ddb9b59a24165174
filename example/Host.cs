// The host: stands in for the Unity player. It loads a scene, runs frames and turns typed commands into the
// player's touches and keys; events and answers go out one line each.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
    public static void Main(string[] args)
    {
        string scene = "StartG", prefs = "playerprefs.txt";
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--scene") scene = args[i + 1];
            if (args[i] == "--prefs") prefs = args[i + 1];
        }
        Start(scene, prefs);
        string line;
        while (!Engine.Quitted && (line = Console.ReadLine()) != null && Command(line)) { }
    }

    public static void Start(string scene, string prefsFile)
    {
        Engine.Reset(prefsFile);
        Scenes.Register();
        Engine.LoadLevel(scene);
        Engine.Frame();
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.Quitted; i++) Engine.Frame();
    }

    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static Camera MainCamera()
    {
        GameObject cam = GameObject.Find("Main Camera");
        return cam == null ? null : cam.GetComponent<Camera>();
    }

    /// <summary>Screen point X Y, or the screen point of the named object under "Main Camera".</summary>
    static bool Point(string[] a, out Vector3 p)
    {
        p = Vector3.zero;
        if (a.Length >= 3) { p = new Vector3(Num(a[1]), Num(a[2]), 0); return true; }
        GameObject go = a.Length == 2 ? GameObject.Find(a[1]) : null;
        if (go == null || MainCamera() == null) { Engine.Output("no " + (a.Length == 2 ? a[1] : "point")); return false; }
        p = MainCamera().WorldToScreenPoint(go.transform.position);
        return true;
    }

    static void Tap(Vector3 p)
    {
        Input.Pointer(p.x, p.y, true);
        Frames(1);
        Input.Pointer(p.x, p.y, false);
        Frames(1);
    }

    /// <summary>Runs one command; false once the host should end.</summary>
    public static bool Command(string line)
    {
        string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return true;
        Vector3 p;
        switch (a[0])
        {
            case "wait": Frames((int)Math.Round(Num(a[1]) / Time.deltaTime)); break;
            case "tap": if (Point(a, out p)) Tap(p); break;
            case "touch": if (Point(a, out p)) { Input.Pointer(p.x, p.y, true); Frames(1); } break;
            case "move": Input.Pointer(Num(a[1]), Num(a[2]), Input.touchCount > 0); Frames(1); break;
            case "lift": Input.Pointer(Input.mousePosition.x, Input.mousePosition.y, false); Frames(1); break;
            case "key":
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1]);
                Input.Key(key, true);
                Frames(1);
                Input.Key(key, false);
                Frames(1);
                break;
            case "gui":
                for (int i = 0; i < GUI.controls.Count; i++)
                    Engine.Output(i + " " + GUI.controls[i].kind + " " + GUI.controls[i].label.Replace("\n", " ") + " " + GUI.controls[i].rect);
                break;
            case "guitap":
                int n = int.Parse(a[1]);
                if (n >= GUI.controls.Count) { Engine.Output("no control " + n); break; }
                Rect r = GUI.controls[n].rect;
                Tap(new Vector3(r.x + r.width / 2, Screen.height - (r.y + r.height / 2), 0));
                break;
            case "show": Engine.Output(Show(line.Trim().Substring(4).Trim())); break;
            case "prefs":
                foreach (var kv in PlayerPrefs.All()) Engine.Output(kv.Key + "=" + kv.Value);
                break;
            case "quit": return false;
            default: Engine.Output("unknown command " + a[0]); break;
        }
        return !Engine.Quitted;
    }

    /// <summary>The first active object of that name (else the first of that name): what a player could see of it.</summary>
    public static string Show(string name)
    {
        GameObject go = GameObject.Find(name) ?? Engine.All().Find(g => g.name == name);
        if (go == null) return name + ": none";
        string s = string.Format("{0}: active={1} pos={2} scale={3}", name, go.activeInHierarchy, go.transform.position, go.transform.localScale);
        if (MainCamera() != null)
        {
            Vector3 sp = MainCamera().WorldToScreenPoint(go.transform.position);
            s += string.Format(" screen=({0:F0}, {1:F0})", sp.x, sp.y);
        }
        exSprite spr = go.GetComponent<exSprite>();
        if (spr != null) s += " sprite=" + (spr.index >= 0 && spr.index < spr.atlas.names.Count ? spr.atlas.names[spr.index] : "none");
        if (go.guiText != null) s += " text=\"" + go.guiText.text + "\"";
        if (go.rigidbody != null) s += " velocity=" + go.rigidbody.velocity;
        if (go.renderer != null) s += string.Format(CultureInfo.InvariantCulture, " alpha={0:F2}", go.renderer.material.color.a);
        return s;
    }
}
