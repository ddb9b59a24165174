// Stand-in for the Unity engine's drawing and sound, which keep state only: Camera (orthographic), Renderer,
// Material, Texture, GUIText, ParticleSystem, Gizmos, GUI / GUILayout (recording each frame's controls),
// GUIStyle, AudioSource and AudioClip.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>Half the screen's height in world units.</summary>
        public float orthographicSize = 5;

        float Scale { get { return 2 * orthographicSize / Screen.height; } }
        Vector3 Axis(float x, float y, float z) { return transform.rotation * new Vector3(x, y, z); }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return transform.position + Axis(1, 0, 0) * ((p.x - Screen.width / 2f) * Scale)
                + Axis(0, 1, 0) * ((p.y - Screen.height / 2f) * Scale) + Axis(0, 0, 1) * p.z;
        }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Axis(0, 0, 1)); }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 d = w - transform.position;
            return new Vector3(Vector3.Dot(d, Axis(1, 0, 0)) / Scale + Screen.width / 2f,
                Vector3.Dot(d, Axis(0, 1, 0)) / Scale + Screen.height / 2f, Vector3.Dot(d, Axis(0, 0, 1)));
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Material() { }
        public Material(Material source) { color = source.color; name = source.name; }
    }

    public class Texture : Object { }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
        public Material material { get { return materials[0]; } }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
    }

    /// <summary>Counts what it emits; with autodestruct its object goes once its duration has passed, as a finished
    /// one-shot effect does.</summary>
    public class ParticleSystem : MonoBehaviour
    {
        public float duration = 1;
        public bool autodestruct;
        float age;
        public int particleCount { get; private set; }
        public bool isStopped { get; private set; }
        public void Stop() { isStopped = true; }
        public void Emit(int count) { particleCount += count; }

        void Update()
        {
            age += Time.deltaTime;
            if (autodestruct && age >= duration) Destroy(gameObject);
        }
    }

    public static class Gizmos
    {
        /// <summary>Gizmos are drawn in the editor only; a player draws nothing.</summary>
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class GUIStyle
    {
        public string name = "";
    }

    /// <summary>What OnGUI drew in the last frame; a button answers true in the frame the pointer is released inside it.</summary>
    public static class GUI
    {
        public struct Control
        {
            public string kind, label;
            public Rect rect;
        }
        public static readonly List<Control> controls = new List<Control>();

        internal static Rect Add(string kind, string label, Rect rect)
        {
            controls.Add(new Control { kind = kind, label = label, rect = rect });
            return rect;
        }
        internal static bool Pressed(Rect r)
        {
            Vector3 m = Input.mousePosition;
            return Input.GetMouseButtonUp(0) && r.Contains(new Vector2(m.x, Screen.height - m.y));
        }

        public static void DrawTexture(Rect position, Texture image) { Add("texture", image.name, position); }
        public static bool Button(Rect position, string text) { return Pressed(Add("button", text, position)); }
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Pressed(Add("button", text.Length > 0 ? text : style.name, position));
        }
    }

    /// <summary>Lays controls out top-down from the screen's corner, side by side (at most half the screen each) inside a
    /// horizontal group.</summary>
    public static class GUILayout
    {
        static float x, y, rowHeight;
        static bool horizontal;

        internal static void Begin() { x = y = rowHeight = 0; horizontal = false; }

        static Rect Next(string text)
        {
            string[] lines = text.Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            Rect r = new Rect(x, y, Math.Min(Screen.width / (horizontal ? 2 : 1), 7 * longest + 8), 20 * lines.Length + 2);
            if (horizontal) { x += r.width; rowHeight = Math.Max(rowHeight, r.height); }
            else y += r.height;
            return r;
        }

        public static void Label(string text) { GUI.Add("label", text, Next(text)); }
        public static bool Button(string text) { return GUI.Pressed(GUI.Add("button", text, Next(text))); }
        public static void BeginHorizontal() { horizontal = true; rowHeight = 0; }
        public static void EndHorizontal() { horizontal = false; x = 0; y += rowHeight; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    /// <summary>Plays its clip for the clip's length (event "sound NAME"), or without end when it loops.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        float startedAt = -1;
        bool paused;

        public void Play()
        {
            startedAt = Time.time;
            paused = false;
            Engine.Event("sound " + clip.name);
        }
        public void Stop() { startedAt = -1; }
        public void Pause() { paused = true; }
        public bool isPlaying { get { return startedAt >= 0 && !paused && (loop || Time.time - startedAt < clip.length); } }
    }
}
