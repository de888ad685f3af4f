// A stand-in of the Unity components, assets and GUI that the scripts use: camera conversions, animator
// parameters, audio, particles, renderers, meshes and the rest. No rendering, no animation clips.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // An orthographic camera: its view spans 2 x orthographicSize in height, centred on its position.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        public float aspect => Screen.width * rect.width / (Screen.height * rect.height);

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// Every camera is worked as orthographic in this stub, unlike Unity, where a perspective
        /// camera projects through its field of view.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (position.y - 0.5f) * 2 * orthographicSize, p.z + position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(new Vector3(
            (position.x / Screen.width - rect.x) / rect.width, (position.y / Screen.height - rect.y) / rect.height, position.z));

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float vx = (position.x - p.x) / (2 * orthographicSize * aspect) + 0.5f, vy = (position.y - p.y) / (2 * orthographicSize) + 0.5f;
            return new Vector3((rect.x + vx * rect.width) * Screen.width, (rect.y + vy * rect.height) * Screen.height, position.z - p.z);
        }

        public override string ToString() => "Camera size " + orthographicSize + ", rect " + rect + ", aspect " + aspect.ToString("0.000");
    }

    // Parameters and layer weights only; a set trigger reads true.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        float m_speed = 1;

        public float speed { get => m_speed; set { m_speed = value; Say("speed = " + value); } }
        public override bool enabled { get => base.enabled; set { base.enabled = value; Say("enabled = " + value); } }

        public void SetBool(string name, bool value) => Set(name, value);
        /// <summary>
        /// A trigger stays true here until it is set otherwise; in Unity, a transition that uses a
        /// trigger resets it.
        /// </summary>
        public void SetTrigger(string name) => Set(name, true);
        public void SetFloat(string name, float value) => Set(name, value);
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0;
        public float GetLayerWeight(int layerIndex) => weights.TryGetValue(layerIndex, out float w) ? w : 0;

        public void SetLayerWeight(int layerIndex, float weight)
        {
            weights[layerIndex] = weight;
            Say("layer " + layerIndex + " weight = " + weight);
        }

        void Set(string name, object value)
        {
            parameters[name] = value;
            Say(name + " = " + value);
        }

        public override string ToString() => "Animator speed " + speed + (enabled ? "" : " (disabled)") + " {"
            + string.Join(", ", parameters.Select(p => " " + p.Key + " = " + p.Value).Concat(weights.Select(w => " layer " + w.Key + " = " + w.Value))) + " }";
    }

    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    // Playing lasts the clip's length in game time; a looping Play lasts until Stop.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        float m_volume = 1, until;
        bool looping;

        public float volume { get => m_volume; set => m_volume = Mathf.Clamp01(value); }
        public bool isPlaying => looping || Time.time < until;

        public void Play()
        {
            looping = loop;
            until = Time.time + clip.length;
            Say("Play " + clip.name);
        }

        public void Stop()
        {
            looping = false;
            until = 0;
            Say("Stop");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            until = Mathf.Max(until, Time.time + clip.length);
            Say("PlayOneShot " + clip.name + " at " + volumeScale);
        }

        public override string ToString() => "AudioSource clip " + clip?.name + ", volume " + volume.ToString("0.00") + (isPlaying ? ", playing" : "");
    }

    // A plain emission: emissionRate particles a second while playing, each living startLifetime seconds.
    public class ParticleSystem : Component
    {
        public float emissionRate = 10, startLifetime = 1;
        readonly List<float> deaths = new List<float>();
        float due;

        public bool isPlaying { get; private set; }
        public int particleCount => deaths.Count;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        internal void Emit(float deltaTime)
        {
            deaths.RemoveAll(d => d <= Time.time);
            if (!isPlaying) return;
            for (due += emissionRate * deltaTime; due >= 1; due--) deaths.Add(Time.time + startLifetime);
        }

        public override string ToString() => "ParticleSystem " + (isPlaying ? "playing" : "stopped") + ", " + particleCount + " particles";
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        public string sortingLayerName = "Default";
        public int sortingOrder;

        public override string ToString() => GetType().Name + (enabled ? "" : " (disabled)") + ", material " + material?.name + ", sorting " + sortingLayerName + " " + sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh;

        public override string ToString() => "MeshFilter " + (mesh == null ? "no mesh" : mesh.vertices.Length + " vertices, " + mesh.triangles.Length / 3 + " triangles");
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public Color[] colors = new Color[0];
        /// <summary>
        /// The stub checks nothing on assignment, unlike Unity, which rejects triangle indexes
        /// beyond the vertex count.
        /// </summary>
        public int[] triangles = new int[0];
        public Bounds bounds;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(string name) { this.name = name; }

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;

        public override string ToString() => "Material " + name + string.Join("", floats.Select(f => ", " + f.Key + " = " + f.Value));
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public bool useMipMap;

        /// <summary>
        /// The depth argument is ignored here; in Unity it sets the depth buffer's bits.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        // In local units around the pivot.
        public Bounds bounds => new Bounds(new Vector3((rect.width / 2 - pivot.x) / pixelsPerUnit, (rect.height / 2 - pivot.y) / pixelsPerUnit),
            new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit));

        // The pivot is given from 0 to 1 across the rect, and read back in pixels.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite
        {
            texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit
        };
    }

    public class Light : Behaviour { }

    public class FlareLayer : Behaviour { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;

        public override string ToString() => "Canvas " + renderMode;
    }

    public static class GUI
    {
        static string shown;

        /// <summary>
        /// Nothing is drawn: the stub logs the text when it changes and returns it unchanged,
        /// whereas Unity draws an editable box and returns the edited text.
        /// </summary>
        public static string TextArea(Rect position, string text)
        {
            if (text != shown) Engine.Log("GUI: " + text.Replace("\n", " "));
            shown = text;
            return text;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;

        public override string ToString() => base.ToString() + ", color " + color;
    }
}
