// Stand-in for the Unity engine, not the engine: time, input, logging and quitting, and Host, which
// plays the engine's part around the scripts for the example and the tests (frames, keys, a new
// scene).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's step times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape, Space, A }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        internal static bool quitting;

        /// <summary>Ends the host's frame loop.</summary>
        public static void Quit() => quitting = true;
    }

    public static class Host
    {
        /// <summary>Runs frames of step seconds: each enabled behaviour of an active object gets Start
        /// on its first such frame, then Update every frame. Stops after the frame in which
        /// Application.Quit is called; returns the frames run.</summary>
        public static int Run(int frames, float step)
        {
            for (var frame = 0; frame < frames; frame++)
            {
                if (Application.quitting) return frame;
                Time.deltaTime = step * Time.timeScale;
                var behaviours = GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
                foreach (var behaviour in behaviours.Where(b => !b.started && Live(b)))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                foreach (var behaviour in behaviours.Where(b => b.started && Live(b)))
                {
                    behaviour.Call("Update");
                }
                Input.pressed.Clear();
            }
            return frames;
        }

        static bool Live(MonoBehaviour behaviour) =>
            behaviour.enabled && behaviour.gameObject.activeInHierarchy && GameObject.scene.Contains(behaviour.gameObject);

        /// <summary>The key of that name is down until released.</summary>
        public static void Hold(string key) => Input.held.Add(key);

        public static void Release(string key) => Input.held.Remove(key);

        /// <summary>The key goes down during the next frame.</summary>
        public static void Press(KeyCode key) => Input.pressed.Add(key);

        /// <summary>An empty scene: no objects, no keys, time and sound running.</summary>
        public static void Clear()
        {
            GameObject.scene.Clear();
            Input.held.Clear();
            Input.pressed.Clear();
            Time.timeScale = 1;
            AudioListener.pause = false;
            Application.quitting = false;
        }
    }
}
