// Unity engine stand-in: Debug, Application, Screen, WWW (reads files), assets
// (blank placeholders), Camera, sound, animation and rendering components that draw and play nothing.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Output goes to standard error, and only when the UNITY_LOG environment variable is "1";
        /// Unity logs every message to its console and log.
        /// </summary>
        static readonly bool on = Environment.GetEnvironmentVariable("UNITY_LOG") == "1";
        public static void Log(object message) { if (on) Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { if (on) Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { if (on) Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { if (on) Console.Error.WriteLine("Exception: " + e); }
    }

    public static class Application
    {
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath => Host.PersistentDataPath;
        public static int targetFrameRate { get; set; } = -1;
        public static AsyncOperation LoadLevelAsync(string name) { Host.pendingScene = name; return new AsyncOperation(); }
        public static void Quit() => Host.Quit();
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here; Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public class WWW : IDisposable
    {
        public byte[] bytes { get; private set; }
        /// <summary>
        /// Reads a local file at once, so the request is already done; Unity's WWW loads
        /// asynchronously and reports failures through error.
        /// </summary>
        public WWW(string url)
        {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            try { bytes = System.IO.File.ReadAllBytes(path); }
            catch (Exception e) { Debug.LogError("WWW " + url + ": " + e.Message); bytes = new byte[0]; }
        }
        public bool isDone => true;
        public string text => System.Text.Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
        public void Dispose() => bytes = null;
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public class CharacterController : Collider
    {
        public bool SimpleMove(Vector3 speed) { transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime; return true; }
    }
    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Sprite : Object { }
    public class Material : Object
    {
        public Dictionary<string, float> floats = new();
        public void SetFloat(string name, float value) => floats[name] = value;
    }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        Material m_Material;
        public Material material { get => m_Material ??= new Material { name = "Default-Material" }; set => m_Material = value; }
    }
    public class SpriteRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var g in Host.AllObjects())
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent(typeof(Camera)) is Camera c) return c;
                // With no active MainCamera this makes a placeholder camera; Unity returns null.
                var ph = new GameObject("Main Camera") { tag = "MainCamera", placeholder = true };
                return ph.AddComponent<Camera>();
            }
        }
        /// <summary>
        /// Returns the point unchanged; Unity projects it through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => p;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        public List<string> played = new();
        public void Play() { isPlaying = true; if (clip != null) played.Add(clip.name); }
        public void PlayOneShot(AudioClip c) { if (c != null) played.Add(c.name); }
        public void Stop() => isPlaying = false;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class TextMesh : Component
    {
        public string text;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshPath { }
    public class NavMeshSurface : Behaviour { }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : System.Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
