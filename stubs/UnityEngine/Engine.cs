// Stand-in for the Unity engine: the frame loop, coroutines, time, input and scenes. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Stand-in only: the host runs the game through these calls.</summary>
    public static class Engine
    {
        internal static double now;
        internal static int frame;
        internal static bool loading;
        internal static List<MonoBehaviour> starts = new List<MonoBehaviour>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();

        /// <summary>Runs one frame of the given length.</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            frame++;
            now += deltaTime;
            Time.time = (float)now;
            Time.deltaTime = deltaTime;
            runStarts();
            foreach (var o in GameObject.all.ToArray())
                foreach (var c in o.components.ToArray())
                    if (c.on && c.started && !c.destroyed && c is MonoBehaviour mb) mb.message("Update");
            foreach (var c in routines.ToArray())
                if (routines.Contains(c) && c.frame < frame && (c.wait == null || c.wait is WaitForSeconds && now >= c.until - 1e-6)) c.step();
            runStarts();
            foreach (var c in routines.ToArray())
                if (routines.Contains(c) && c.wait is WaitForEndOfFrame) c.step();
            foreach (var d in destroys.ToArray())
                if (d.at <= now + 1e-6)
                {
                    destroys.Remove(d);
                    destroy(d.obj);
                }
            Input.pressed = false;
        }

        /// <summary>Runs frames of 0.02 s for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--) Frame();
        }

        /// <summary>The objects of the scene that have no parent, in creation order.</summary>
        public static List<GameObject> Roots() => GameObject.all.FindAll(o => o.transform.parent == null);

        /// <summary>Presses the left mouse button at a screen point and runs that frame.</summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.pressed = true;
            Frame();
        }

        static void runStarts()
        {
            starts.RemoveAll(s => s.destroyed);
            while (starts.Exists(s => s.on))
                foreach (var s in starts.ToArray())
                    if (s.on && starts.Remove(s) && !s.started)
                    {
                        s.started = true;
                        s.message("Start");
                    }
        }

        internal static void destroy(GameObject o)
        {
            if (o.destroyed) return;
            o.transform.parent?.children.Remove(o.transform);
            foreach (var child in o.transform.children.ToArray()) destroy(child.gameObject);
            o.destroyed = true;
            GameObject.all.Remove(o);
            foreach (var c in o.components)
            {
                c.sync();
                c.destroyed = true;
            }
        }

        /// <summary>Prints an exception from a script, and the frame goes on.</summary>
        internal static bool guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Debug.Log((e is TargetInvocationException ? e.InnerException : e).ToString());
                return false;
            }
            return true;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal double until;
        internal int frame;

        /// <summary>Runs to the next yield; a routine that ends or throws is dropped.</summary>
        internal void step()
        {
            bool more = false;
            if (Engine.guard(() => more = routine.MoveNext()) && more)
            {
                wait = routine.Current;
                until = Engine.now + (wait as WaitForSeconds)?.seconds ?? 0;
                frame = Engine.frame;
                return;
            }
            Engine.routines.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public enum KeyCode { Mouse0 }

    public static class Input
    {
        internal static bool pressed;
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 && pressed;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>Stand-in only: the host registers the code that builds a scene.</summary>
        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>Destroys every object at once, builds the scene, then wakes its objects in creation order.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out var build))
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (var o in GameObject.all.ToArray()) Engine.destroy(o);
            Engine.destroys.Clear();
            Engine.loading = true;
            try { build(); }
            finally { Engine.loading = false; }
            foreach (var o in GameObject.all.ToArray())
                foreach (var c in o.components.ToArray()) c.sync();
        }
    }
}
