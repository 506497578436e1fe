/*
 * Holds run-wide settings as static fields, which outlive scene loads: current scene index,
 * language, narration and music. The menu writes them and pages read them; the getters and setters
 * only wrap the public fields.
 */
using UnityEngine;

public class SharedConstants : MonoBehaviour
{
    public static int currentScene = 0;
    public static bool english = true;
    public static bool voice = true;
    public static bool music = true;

    public static int GetCurrentScene()
    {
        return currentScene;
    }
    public static void SetCurrentScene(int i)
    {
        currentScene = i;
    }

    public static bool GetEnglish()
    {
        return english;
    }
    public static void SetEnglish(bool b)
    {
        english = b;
    }

    public static bool GetVoice()
    {
        return voice;
    }
    public static void SetVoice(bool b)
    {
        voice = b;
    }

    public static bool GetMusic()
    {
        return music;
    }
    public static void SetMusic(bool b)
    {
        music = b;
    }
}
