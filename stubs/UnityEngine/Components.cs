// Stand-in for the engine's built-in components and assets, as plain state: cameras (orthographic
// projection), renderers, sprites, textures (blank placeholders), audio, animation, particles,
// lights and the navigation agent. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// ScreenToWorldPoint and WorldToScreenPoint here always use orthographic math, whatever
        /// orthographic says. Unity's cameras default to perspective and project accordingly.
        /// </summary>
        public bool orthographic = true;
        public float orthographicSize = 5;

        /// <summary>The enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    foreach (Camera c in g.GetComponents<Camera>())
                        if (c.enabled) return c;
                return null;
            }
        }

        float UnitsPerPixel => orthographicSize * 2 / Screen.height;

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position
            + transform.right * ((position.x - Screen.width / 2f) * UnitsPerPixel)
            + transform.up * ((position.y - Screen.height / 2f) * UnitsPerPixel)
            + transform.forward * position.z;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Screen.width / 2f + local.x / UnitsPerPixel, Screen.height / 2f + local.y / UnitsPerPixel, local.z);
        }
    }

    public sealed class AudioListener : Behaviour { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class MeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// SetPixel and Apply keep nothing here, while in Unity they write pixels into the texture.
        /// </summary>
        public void SetPixel(int x, int y, Color color) { }
        public void Apply() { }

        // The placeholders are blank PNGs: only the size is read, from the IHDR header.
        internal static Texture2D FromPng(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            int Read(int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
            return new Texture2D(Read(16), Read(20));
        }
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; set; }
        public Rect textureRect => rect;
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; }
    }

    public sealed class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }
    }

    public sealed class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public sealed class AudioClip : Object
    {
        /// <summary>
        /// length is always 0 here, while in Unity it is the clip's duration in seconds.
        /// </summary>
        public float length => 0;
    }

    /// <summary>Plays until Stop; one-shots are counted.</summary>
    public sealed class AudioSource : Behaviour
    {
        internal int oneShots;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots++;
    }

    public sealed class AnimationState
    {
        public string name { get; internal set; }
        public float length { get; set; }
        public float speed { get; set; } = 1;
        public float time { get; set; }
    }

    /// <summary>Plays a clip until its length has passed (0 unless the host sets it).</summary>
    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState playing;
        double startedAt;

        public AnimationState this[string name] =>
            states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };

        public bool isPlaying => playing != null && (Time.now - startedAt) * Math.Abs(playing.speed) < playing.length;
        public bool Play() => Play("Default");
        public bool Play(string animation)
        {
            playing = this[animation];
            startedAt = Time.now;
            return true;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    /// <summary>Keeps its parameters and a current state name that Play or the host sets.</summary>
    public sealed class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal string state = "";
        public float speed { get; set; } = 1;
        public void SetBool(string name, bool value) => parameters[name] = value;
        internal bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void Play(string stateName) => state = stateName;
        /// <summary>
        /// A state played by hash is kept as its number in text, so IsName with the state's name
        /// does not match it. In Unity, IsName matches by hash.
        /// </summary>
        public void Play(int stateNameHash) => state = stateNameHash.ToString();
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    /// <summary>Counts Emit and keeps its settings.</summary>
    public sealed class ParticleSystem : Component
    {
        internal int emitted;
        public float emissionRate { get; set; }
        public float startRotation { get; set; }
        public bool isPlaying { get; private set; }
        public void Emit(int count) => emitted += count;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

    /// <summary>Moves straight to its destination at its speed each frame, braking at the end.</summary>
    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 destination;
        bool hasPath;
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        /// <summary>
        /// pathPending is always false and pathStatus is always PathComplete here, whereas Unity
        /// derives them from its path search.
        /// </summary>
        public bool pathPending => false;
        public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0;
        // Brakes within a second of the destination, so what it drives stops there instead of overshooting.
        public Vector3 desiredVelocity
        {
            get
            {
                Vector3 d = hasPath && remainingDistance > stoppingDistance ? destination - transform.position : Vector3.zero;
                return d.magnitude > speed ? d.normalized * speed : d;
            }
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        internal void Step()
        {
            if (!hasPath) return;
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
