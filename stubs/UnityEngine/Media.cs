// Stand-in for Unity's rendering, sound and animation components and assets. Nothing is drawn or
// heard: each keeps the state that the scripts set, and AudioSource prints what would be heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
    }

    /// <summary>Made by the host with a name and a length in seconds.</summary>
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Color color = Color.white;

        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }

        public Texture GetTexture(string propertyName)
        {
            Texture texture;
            textures.TryGetValue(propertyName, out texture);
            return texture;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material ownMaterial;

        /// <summary>One material per renderer.</summary>
        public Material material
        {
            get { return ownMaterial ?? (ownMaterial = new Material()); }
            set { ownMaterial = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Camera : Behaviour
    {
        public bool isOrthoGraphic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;

        /// <summary>The first camera of the loaded level.</summary>
        public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(); } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        /// <summary>
        /// isPlaying stays true here until Stop; in Unity it turns false when a clip that does not
        /// loop ends.
        /// </summary>
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Engine.Print("[audio] " + name + " plays " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Engine.Print("[audio] " + name + " plays " + oneShot.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Engine.Print("[audio] " + name + " stops");
        }
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        /// <summary>The default clip's name, which Play starts.</summary>
        public string clip = "default";
        /// <summary>The clip that plays now, or null.</summary>
        public string playing;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string clipName]
        {
            get
            {
                // An unknown clip name makes a new state here, where Unity gives null.
                if (!states.ContainsKey(clipName))
                    states[clipName] = new AnimationState();
                return states[clipName];
            }
        }

        /// <summary>
        /// playing keeps the clip's name until another call changes it; in Unity an animation that
        /// does not loop stops at its end.
        /// </summary>
        public void Play() { playing = clip; }
        public void CrossFade(string animation) { playing = animation; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>The state that Play last started, or null.</summary>
        public string state;

        public void SetBool(string boolName, bool value) { bools[boolName] = value; }
        public bool GetBool(string boolName) { return bools.ContainsKey(boolName) && bools[boolName]; }
        public void Play(string stateName) { state = stateName; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }
}
