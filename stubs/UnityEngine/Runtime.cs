// Stand-in for Unity's runtime: Time, Screen, Input, Application and GUI, and Engine, which does
// the player's part: it builds levels, runs frames and feeds input. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    /// <summary>Set by the host.</summary>
    public static class Screen
    {
        public static int width = 2048;
        public static int height = 1536;
    }

    public enum KeyCode
    {
        Backspace = 8, Space = 32, E = 101, I = 105, O = 111, Q = 113, R = 114, S = 115, T = 116, U = 117, W = 119, Y = 121
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    /// <summary>Input given to Engine holds for the next frame only.</summary>
    public static class Input
    {
        public static int touchCount { get { return Engine.touches.Length; } }
        public static Touch GetTouch(int index) { return Engine.touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
    }

    public static class Application
    {
        public static string loadedLevelName;

        /// <summary>The level is loaded at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        /// <summary>Writes a blank 1x1 PNG: nothing is rendered.</summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
            Engine.Print("[screenshot] " + filename);
        }
    }

    public class GUIStyle
    {
        public static GUIStyle none = new GUIStyle();
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;
        public static int depth;
        internal static readonly Dictionary<Texture, Color> drawn = new Dictionary<Texture, Color>();

        /// <summary>True for the first button whose rect, mapped through matrix, holds this frame's click.</summary>
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            drawn[image] = color;
            if (Engine.click == null || !position.Contains(matrix.ToGUI(Engine.click.Value)))
                return false;
            Engine.click = null;
            return true;
        }

        /// <summary>Draws nothing; it keeps the colour the texture was drawn with this frame.</summary>
        public static void DrawTexture(Rect position, Texture image) { drawn[image] = color; }
    }

    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeatRate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Call> invokes = new List<Call>();
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static string pendingLevel;
        internal static KeyCode? key;
        internal static Vector2? click;
        internal static Touch[] touches = new Touch[0];
        static GameObject tapped;

        /// <summary>What the engine printed: level loads, sounds, errors.</summary>
        public static readonly List<string> Log = new List<string>();

        public static void Print(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Registers the code that builds a level.</summary>
        public static void AddLevel(string name, Action build) { levels[name] = build; }

        /// <summary>Destroys every object of the old level and builds the new one.</summary>
        public static void Load(string name)
        {
            if (!levels.ContainsKey(name))
            {
                Print("[error] Level '" + name + "' couldn't be loaded");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                Object.Destroy(go);
            behaviours.Clear();
            invokes.Clear();
            Application.loadedLevelName = name;
            Print("[level] " + name);
            levels[name]();
        }

        public static void PressKey(KeyCode pressed) { key = pressed; }

        /// <summary>A click at a screen point in GUI pixels, top-left origin.</summary>
        public static void Click(float x, float y) { click = new Vector2(x, y); }
        public static void Touches(params Touch[] given) { touches = given; }

        /// <summary>A tap on the object: its behaviours get OnMouseDown.</summary>
        public static void Tap(GameObject target) { tapped = target; }

        /// <summary>The alpha the texture was drawn with on the GUI in the last frame; 0 if it was not drawn.</summary>
        public static float DrawnAlpha(Texture texture)
        {
            Color c;
            return GUI.drawn.TryGetValue(texture, out c) ? c.a : 0f;
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay, float repeatRate)
        {
            invokes.Add(new Call { target = target, method = method, due = Time.time + delay, repeatRate = repeatRate });
        }

        /// <summary>Start, then taps, Update, due Invokes, OnGUI and a pending level load.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            if (tapped != null && !tapped.destroyed)
                foreach (MonoBehaviour b in tapped.components.OfType<MonoBehaviour>().ToArray())
                    Send(b, "OnMouseDown");
            foreach (MonoBehaviour b in Live())
                Send(b, "Update");
            foreach (Call call in invokes.Where(c => c.due <= Time.time).OrderBy(c => c.due).ToArray())
            {
                if (call.repeatRate < 0f)
                    invokes.Remove(call);
                else
                    call.due += call.repeatRate;
                Send(call.target, call.method);
            }
            GUI.drawn.Clear();
            foreach (MonoBehaviour b in Live())
            {
                GUI.matrix = Matrix4x4.identity;
                GUI.color = Color.white;
                Send(b, "OnGUI");
            }
            key = null;
            click = null;
            touches = new Touch[0];
            tapped = null;
            if (pendingLevel != null)
            {
                string name = pendingLevel;
                pendingLevel = null;
                Load(name);
            }
        }

        /// <summary>Frames of dt seconds (30 a second by default) for the given time.</summary>
        public static void Run(float seconds, float dt = 1f / 30f)
        {
            for (float t = 0f; t < seconds - dt / 2f; t += dt)
                Frame(dt);
        }

        static MonoBehaviour[] Live()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.Where(b => b.enabled).ToArray();
        }

        /// <summary>As in Unity, a script's exception is printed and the frame goes on.</summary>
        static void Send(MonoBehaviour b, string method)
        {
            if (b.destroyed)
                return;
            try
            {
                b.Send(method);
            }
            catch (TargetInvocationException e)
            {
                Print("[error] " + b.GetType().Name + "." + method + ": " + e.InnerException.Message);
            }
        }
    }
}
