// Stand-in for Unity's built-in components: renderers, text, animator, particles, audio and camera.
// Nothing is drawn and no sound is played: they keep their state, audio time runs, and Play / PlayOneShot are printed.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        internal Sprite(string name) { this.name = name; }
    }

    public sealed class AudioClip : Object
    {
        internal float clipLength;

        internal AudioClip(string name, float length) { this.name = name; clipLength = length; }

        public float length => clipLength;
    }

    public class Renderer : Component
    {
        internal bool enabledState = true;

        public bool enabled { get { return enabledState; } set { enabledState = value; } }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
    }

    public sealed class Animator : Behaviour
    {
        internal readonly System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();

        public float speed { get; set; } = 1f;

        /// <summary>
        /// This only records the value; unlike Unity's Animator, no states or transitions are
        /// evaluated, so nothing animates.
        /// </summary>
        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public sealed class ParticleSystem : Component
    {
        internal bool playing;

        /// <summary>
        /// This only sets a flag; no particles are emitted or simulated, unlike Unity.
        /// </summary>
        public void Play() { playing = true; }
    }

    public sealed class AudioSource : Behaviour
    {
        internal bool playing;

        public AudioClip clip { get; set; }
        public float time { get; set; }

        public void Play()
        {
            time = 0f;
            playing = clip != null;
            if (playing)
                PlayerLoop.Log("music: " + clip.name);
        }

        public void Stop()
        {
            playing = false;
            time = 0f;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null)
                PlayerLoop.Log("sound: " + clip.name);
        }

        internal void Advance(float deltaTime)
        {
            if (!playing)
                return;
            time += deltaTime;
            if (time >= clip.length)
                Stop();
        }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = g.GetComponent<Camera>();
                    if (camera != null && camera.enabled)
                        return camera;
                }
                return null;
            }
        }

        // screen points are world points here
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
