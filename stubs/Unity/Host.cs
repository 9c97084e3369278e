// Stand-in for the Unity engine's player loop: it loads scenes, calls the scripts' messages each frame, steps the 2D
// physics and takes the player's touches, keys, clicks and ad viewing from the program that runs it. It draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;

namespace UnityStub
{
    public static class Host
    {
        public const int screenWidth = 1080, screenHeight = 1920;
        static readonly Vector2 gravity = new Vector2(0, -9.81f);

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int frame;
        internal static int? pendingScene;

        /// <summary>The fingers down, in screen pixels; they stay down until changed.</summary>
        public static readonly List<Vector2> touches = new List<Vector2>();
        /// <summary>The key that goes up in the next frame.</summary>
        public static KeyCode? keyUp;
        /// <summary>The mouse click of the next frame, in GUI points.</summary>
        public static Vector2? click;
        /// <summary>What the viewer does with the next ad.</summary>
        public static ShowResult? viewerResult;
        /// <summary>The scene's joints: run after each frame's physics step; a scene load clears it.</summary>
        public static Action afterPhysics;

        /// <summary>Starts the engine afresh: clock at 0, no scenes, no input, PlayerPrefs read from this file.</summary>
        public static void Reset(string playerPrefsFile = "PlayerPrefs.txt")
        {
            objects.Clear();
            scenes.Clear();
            touches.Clear();
            frame = 0;
            pendingScene = null;
            keyUp = null;
            click = null;
            viewerResult = null;
            afterPhysics = null;
            PlayerPrefs.Reload(playerPrefsFile);
        }

        public static void RegisterScene(int index, Action builder) { scenes[index] = builder; }

        /// <summary>OnDisable on the old scene's behaviours, the old objects dropped, the builder run, then Awake on each new behaviour.</summary>
        public static void LoadScene(int index)
        {
            pendingScene = null;
            Send(Behaviours(false), "OnDisable");
            objects.Clear();
            afterPhysics = null;
            scenes[index]();
            Send(Behaviours(false), "Awake");
        }

        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour b in Behaviours(true).Where(b => !b.started))
            {
                b.started = true;
                Send(new[] { b }, "Start");
            }
            Send(Behaviours(true), "Update");
            Send(Behaviours(true), "OnGUI");
            foreach (Rigidbody2D body in Components<Rigidbody2D>(true))
            {
                body.velocity += gravity * Time.deltaTime;
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            afterPhysics?.Invoke();
            keyUp = null;
            click = null;
            if (pendingScene is int index) { LoadScene(index); }
        }

        /// <summary>OnApplicationQuit, then OnDisable, on every behaviour.</summary>
        public static void Quit()
        {
            Send(Behaviours(false), "OnApplicationQuit");
            Send(Behaviours(false), "OnDisable");
        }

        static T[] Components<T>(bool activeOnly) =>
            objects.Where(o => o.activeSelf || !activeOnly).SelectMany(o => o.components.OfType<T>()).ToArray();

        static MonoBehaviour[] Behaviours(bool activeOnly) => Components<MonoBehaviour>(activeOnly);

        /// <summary>Calls the message, public or private, on each behaviour that has it; an exception is written to standard error and the rest go on.</summary>
        static void Send(IEnumerable<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                try { method?.Invoke(b, null); }
                catch (TargetInvocationException e)
                {
                    Console.Error.WriteLine($"{b.GetType().Name}.{message}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
                }
            }
        }
    }
}
