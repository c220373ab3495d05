// A plain stand-in for the game engine's scripting loop, not the engine: only what the scripts in src/
// call, and the engine's part of a frame for the start and the tests to call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal double resumeAt;
        internal int yieldFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>Runs the routine up to its first yield now; the frames run the rest.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            Engine.Step(coroutine);
            return coroutine;
        }
    }

    /// <summary>The engine's part of a frame, on a clock that the frames step with no real waiting.</summary>
    public static class Engine
    {
        static double time;
        static int frame;
        internal static List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Start once for each active script not yet started, Update for each active one,
        /// then the coroutines whose wait is over.</summary>
        public static void Frame(float deltaTime)
        {
            frame++;
            time += deltaTime;
            foreach (MonoBehaviour script in Object.FindObjectsByType<MonoBehaviour>(FindObjectsSortMode.None))
            {
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in Object.FindObjectsByType<MonoBehaviour>(FindObjectsSortMode.None))
                Call(script, "Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.yieldFrame < frame && coroutine.resumeAt <= time)
                {
                    coroutines.Remove(coroutine);
                    Step(coroutine);
                }
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
                return;
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = time + (wait == null ? 0 : wait.seconds);
            coroutine.yieldFrame = frame;
            coroutines.Add(coroutine);
        }

        static void Call(MonoBehaviour script, string message)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null)
                method.Invoke(script, null);
        }

        internal static void Clear()
        {
            Scene.components.Clear();
            coroutines.Clear();
        }
    }

    public static class Debug
    {
        /// <summary>Goes to standard error, so that standard output carries the game's log alone.</summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }
}
