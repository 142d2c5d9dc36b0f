// A plain stand-in for the Unity engine, which hosts these scripts and is not rebuilt here:
// values, time, the screen, scene loading and the components that the scripts call. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float fixedTime { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum ScreenOrientation
    {
        Unknown,
        LandscapeLeft
    }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
    }

    public static class Application
    {
        // The build index of the scene that the host built last.
        public static int loadedLevel { get; set; }

        public static string loadedLevelName { get; private set; }

        // The host then builds the scene by that name; every object not kept is gone.
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Console.WriteLine("LoadLevel: " + name);
            // Root objects are destroyed during this call. Unity finishes a level load only after
            // the current frame.
            foreach (var gameObject in GameObject.all.Where(gameObject => gameObject.transform.parent == null && !gameObject.kept).ToList())
                Object.Destroy(gameObject);
        }

        public static void Quit()
        {
            // Only prints, while Unity's Quit closes a built player.
            Console.WriteLine("Quit");
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first camera on any active object, ignoring tags and enabled. Unity's main is
        /// the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return GameObject.all.Where(gameObject => gameObject.activeInHierarchy).Select(gameObject => gameObject.GetComponent<Camera>()).FirstOrDefault(camera => camera != null); }
        }
    }

    public sealed class SpriteRenderer : Behaviour
    {
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out var value) && value;
        }
    }
}
