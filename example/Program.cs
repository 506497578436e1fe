// The example host: it does the engine's part for the book's scripts in the stand-in engine. It
// loads a level (MainMenu, or the one named as its argument) and reads a reader's input as typed
// lines until standard input ends, running 30 frames a second; the README lists the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// One frame is 1/30 of a second, about 0.033.
    /// </summary>
    const float Frame = 1f / 30f;

    public static void Main(string[] args)
    {
        // Levels must be registered before Load looks one up by name.
        Levels.Register();
        Engine.Load(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces are dropped, so "wait   2" gives two words, and a blank line is
            // skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // The remaining words are rejoined with single spaces, so names such as "Main Camera"
            // work after tap and show.
            string rest = string.Join(" ", words.Skip(1));
            switch (words[0])
            {
                case "click":
                    Engine.Click(Number(words[1]), Number(words[2]));
                    break;
                // key matches only when the rest names a KeyCode; any other word falls through to
                // the help line.
                case "key" when Enum.TryParse(rest, out KeyCode key):
                    Engine.PressKey(key);
                    break;
                case "tap":
                    Engine.Tap(GameObject.Find(rest));
                    break;
                case "pinch":
                    Pinch(Number(rest));
                    break;
                case "wait":
                    // wait runs the engine for that many seconds instead of a single frame.
                    Engine.Run(Number(rest));
                    continue;
                case "show":
                    // show, like the help line, only reads, so no frame runs after it.
                    Console.WriteLine(Show(GameObject.Find(rest)));
                    continue;
                default:
                    Console.WriteLine("commands: click X Y, key NAME, tap NAME, pinch D, wait S, show NAME");
                    continue;
            }
            // Only click, key, tap and pinch get here, and each is followed by one frame so that
            // the scripts see the input.
            Engine.Frame(Frame);
        }
    }

    /// <summary>Two fingers, 400 pixels apart, move distance pixels further apart (together when negative).</summary>
    public static void Pinch(float distance)
    {
        // The fingers start 400 pixels apart around (1024, 768). With distance 100 they stand at
        // 774 and 1274, each having moved 50 pixels, so they end 500 apart.
        Engine.Touches(
            new Touch { position = new Vector2(824f - distance / 2f, 768f), deltaPosition = new Vector2(-distance / 2f, 0f) },
            new Touch { position = new Vector2(1224f + distance / 2f, 768f), deltaPosition = new Vector2(distance / 2f, 0f) });
    }

    /// <summary>The object's place and what its components show.</summary>
    public static string Show(GameObject go)
    {
        if (go == null)
            return "no such object";
        string shown = go.name + ": position " + go.transform.position + ", scale " + go.transform.localScale;
        if (go.GetComponent<Renderer>() != null)
        {
            Renderer renderer = go.GetComponent<Renderer>();
            // The main texture is the one CrossFade sets when a fade ends.
            Texture texture = renderer.material.GetTexture("_MainTex");
            shown += ", renderer " + (renderer.enabled ? "on" : "off") + (texture != null ? ", texture " + texture.name : "")
                + ", material alpha " + renderer.material.color.a.ToString("F2");
        }
        if (go.GetComponent<SpriteRenderer>() != null)
        {
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            shown += ", sprite " + (sprite.sprite != null ? sprite.sprite.name : "none") + ", alpha " + sprite.color.a.ToString("F2");
        }
        if (go.GetComponent<AudioSource>() != null)
        {
            AudioSource audio = go.GetComponent<AudioSource>();
            shown += ", volume " + audio.volume.ToString("F3") + (audio.mute ? ", muted" : "") + (audio.isPlaying ? ", playing" : "");
        }
        if (go.GetComponent<Fading>() != null)
            shown += ", cover alpha " + Engine.DrawnAlpha(go.GetComponent<Fading>().fadingTexture).ToString("F2");
        if (go.GetComponent<RectTransform>() != null)
        {
            Vector2 size = go.GetComponent<RectTransform>().sizeDelta;
            shown += ", size " + size.x.ToString("F0") + "x" + size.y.ToString("F0");
        }
        if (go.GetComponent<MegaMorph>() != null)
        {
            MegaMorph morph = go.GetComponent<MegaMorph>();
            shown += ", morph " + (morph.animate ? "animating" : "still") + " time " + morph.animtime.ToString("F2");
        }
        if (go.GetComponent<Camera>() != null)
            shown += ", field of view " + go.GetComponent<Camera>().fieldOfView.ToString("F1");
        if (go.GetComponent<Animation>() != null)
            shown += ", animation " + (go.GetComponent<Animation>().playing ?? "none");
        if (go.GetComponent<Animator>() != null)
        {
            Animator animator = go.GetComponent<Animator>();
            shown += ", animator state " + (animator.state ?? "none") + " move=" + animator.GetBool("move") + " start=" + animator.GetBool("start");
        }
        // Only scripts on the object itself count, not those on its children. Each public Texture
        // field that the engine drew with alpha above 0 is named, so on Menu the list can include
        // english or musicOff.
        foreach (MonoBehaviour script in go.GetComponentsInChildren<MonoBehaviour>().Where(b => b.gameObject == go))
            foreach (FieldInfo field in script.GetType().GetFields().Where(f => typeof(Texture).IsAssignableFrom(f.FieldType)))
                if (field.GetValue(script) != null && Engine.DrawnAlpha((Texture)field.GetValue(script)) > 0f)
                    shown += ", GUI shows " + field.Name;
        // Unlike the checks above, the trail is searched in the children too, which is how
        // butterfly_s2 reports its Trail.
        if (go.GetComponentInChildren<ParticleSystem>() != null)
            shown += ", trail " + (go.GetComponentInChildren<ParticleSystem>().enableEmission ? "on" : "off");
        return shown;
    }

    static float Number(string text)
    {
        // Invariant culture reads "0.5" with a point, whatever the system's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
