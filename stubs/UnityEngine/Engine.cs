// A plain stand-in for the Unity engine's frame loop, clock, screen, keys and log, with only what
// the game's scripts, its start and its tests use. One call of Engine.Frame is one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public static class Screen
    {
        public static int height => 700;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>The keys held in this frame and in the one before: left, right, up, down and x.</summary>
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();

        public static bool GetKeyDown(string key) => held.Contains(key) && !before.Contains(key);

        public static bool GetKeyUp(string key) => !held.Contains(key) && before.Contains(key);

        public static float GetAxisRaw(string axisName) =>
            axisName == "Horizontal" ? Axis("left", "right") : Axis("down", "up");

        static float Axis(string negative, string positive) =>
            (held.Contains(positive) ? 1 : 0) - (held.Contains(negative) ? 1 : 0);
    }

    public static class Engine
    {
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines =
            new List<(MonoBehaviour, IEnumerator, int)>();
        static HashSet<(BoxCollider2D trigger, BoxCollider2D other)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static int frame;

        /// <summary>Physics steps in each frame: 1, unless the host asks for none or several, as Unity's fixed step gives.</summary>
        public static int physicsSteps = 1;

        /// <summary>Forgets every object, routine and key, as before a new scene.</summary>
        public static void Clear()
        {
            GameObject.all.Clear();
            doomed.Clear();
            coroutines.Clear();
            touching.Clear();
            Input.held.Clear();
            Input.before.Clear();
            physicsSteps = 1;
        }

        /// <summary>Runs one frame with the given keys held: Start, triggers at each physics step, Update, coroutines, Destroy.</summary>
        public static void Frame(params string[] keys)
        {
            frame++;
            Input.before = Input.held;
            Input.held = new HashSet<string>(keys);
            foreach (var script in Live<MonoBehaviour>().Where(script => !script.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            var colliders = Live<BoxCollider2D>();
            for (int step = 0; step < physicsSteps; step++)
            {
                var overlaps = (from trigger in colliders
                                where trigger.isTrigger
                                from other in colliders
                                where other != trigger && trigger.Overlaps(other)
                                select (trigger, other)).ToList();
                foreach (var pair in overlaps)
                    foreach (var script in pair.trigger.gameObject.components.OfType<MonoBehaviour>())
                        Send(script, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D", pair.other);
                foreach (var pair in touching.Where(pair => pair.trigger && !overlaps.Contains(pair)))
                    foreach (var script in pair.trigger.gameObject.components.OfType<MonoBehaviour>())
                        Send(script, "OnTriggerExit2D", pair.other);
                touching = overlaps.ToHashSet();
            }
            foreach (var script in Live<MonoBehaviour>())
                Send(script, "Update");
            foreach (var due in coroutines.Where(entry => entry.frame <= frame).ToList())
            {
                coroutines.Remove(due);
                if (due.owner && due.owner.gameObject.activeSelf)
                    Resume(due.owner, due.routine);
            }
            foreach (var obj in doomed)
            {
                obj.destroyed = true;
                if (obj is GameObject gameObject)
                {
                    GameObject.all.Remove(gameObject);
                    gameObject.components.ForEach(component => component.destroyed = true);
                }
                else if (obj is Component component)
                    component.gameObject.components.Remove(component);
            }
            doomed.Clear();
        }

        /// <summary>Runs the routine to its next yield, then waits a frame or the seconds it yielded.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            float seconds = routine.Current is WaitForSeconds wait ? wait.seconds : 0;
            coroutines.Add((owner, routine, frame + Math.Max(1, (int)Math.Ceiling(seconds / Time.deltaTime - 0.001))));
        }

        static List<T> Live<T>() where T : Component =>
            GameObject.all.Where(obj => obj.activeSelf).SelectMany(obj => obj.components.OfType<T>()).ToList();

        /// <summary>Calls the script's own method of that name, as Unity finds its messages.</summary>
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            if (script.gameObject.activeSelf)
                script.GetType()
                    .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(script, args);
        }
    }
}
