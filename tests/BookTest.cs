using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's levels and plays them as a reader would; each test starts afresh.</summary>
public abstract class BookTest : System.IDisposable
{
    static BookTest()
    {
        Levels.Register();
    }

    protected BookTest()
    {
        SharedConstants.currentScene = 0;
        SharedConstants.english = true;
        SharedConstants.voice = true;
        SharedConstants.music = true;
        SceneController.currentScene = 0;
        Screen.width = 2048;
        Screen.height = 1536;
        Engine.Log.Clear();
    }

    /// <summary>A script's exception, which the engine prints and goes on from, fails the test.</summary>
    public void Dispose()
    {
        Assert.DoesNotContain(Engine.Log, line => line.StartsWith("[error]"));
    }

    protected static void Load(string level) { Engine.Load(level); }
    protected static void Frame() { Engine.Frame(1f / 30f); }
    protected static void Run(float seconds) { Engine.Run(seconds); }
    protected static string Level { get { return Application.loadedLevelName; } }
    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
    protected static bool Heard(string line) { return Engine.Log.Contains(line); }
    protected static float Cover() { return Engine.DrawnAlpha(Camera.main.GetComponent<Fading>().fadingTexture); }
    protected static float Alpha(string name) { return Get<SpriteRenderer>(name).color.a; }
    protected static string Texture(string name) { Texture t = Get<Renderer>(name).material.GetTexture("_MainTex"); return t == null ? null : t.name; }

    protected static void Key(KeyCode key)
    {
        Engine.PressKey(key);
        Frame();
    }

    protected static void Click(float x, float y)
    {
        Engine.Click(x, y);
        Frame();
    }

    protected static void Tap(string name)
    {
        Engine.Tap(Find(name));
        Frame();
    }
}
