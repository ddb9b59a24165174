using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>A session with the host, as a player types it: the commands in, the printed lines out.</summary>
public class Play
{
    public readonly List<string> Lines = new List<string>();
    public readonly string Prefs;

    public Play(string scene = "StartG", string prefs = null, params string[] saved)
    {
        Prefs = prefs ?? Path.GetTempFileName();
        if (saved.Length > 0) File.AppendAllLines(Prefs, saved);
        Engine.Output = Lines.Add;
        Host.Start(scene, Prefs);
    }

    public Play Do(params string[] commands)
    {
        foreach (string c in commands) Host.Command(c);
        return this;
    }

    /// <summary>Runs frames until that line is printed (at most the given seconds); true if it was.</summary>
    public bool Until(string line, float seconds = 60)
    {
        for (float t = 0; t < seconds && !Saw(line); t += 0.02f) Host.Command("wait 0.02");
        return Saw(line);
    }

    public bool Saw(string line) { return Lines.Contains(line); }
    public int Count(string line) { return Lines.FindAll(l => l == line).Count; }
    public string Show(string name) { return Host.Show(name); }
    public ManData Data { get { return GameObject.FindGameObjectWithTag("data").GetComponent<ManData>(); } }
    public float Alpha(string name) { return GameObject.Find(name).renderer.material.color.a; }
    public Vector3 Pos(string name) { return (GameObject.Find(name) ?? Engine.All().Find(g => g.name == name)).transform.position; }
    public string Sprite(string name) { return Show(name).Split("sprite=")[1].Split(' ')[0]; }
    public string[] Gui() { return GUI.controls.ConvertAll(c => c.label).ToArray(); }
}
