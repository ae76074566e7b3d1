// Stand-in for the Unity engine: the clock that the host moves forward, which runs due Invoke
// calls and resumes coroutines, and the scene load that starts an empty scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly List<(float due, MonoBehaviour owner, string name, Action run)> pending = new List<(float, MonoBehaviour, string, Action)>();

        public static float time { get; private set; }

        internal static void At(float delay, MonoBehaviour owner, string name, Action run)
        {
            pending.Add((time + delay, owner, name, run));
        }

        internal static void Cancel(MonoBehaviour owner, string name)
        {
            pending.RemoveAll(p => p.owner == owner && p.name == name);
        }

        internal static void Reset()
        {
            pending.Clear();
            time = 0f;
        }

        /// <summary>Moves the clock on by that many seconds, running what falls due in order.</summary>
        public static void Tick(float seconds)
        {
            float end = time + seconds;
            for (var due = Next(end); due.run != null; due = Next(end))
            {
                pending.Remove(due);
                time = due.due;
                due.run();
            }
            time = end;
        }

        private static (float due, MonoBehaviour owner, string name, Action run) Next(float end)
        {
            return pending.Where(p => p.due <= end).OrderBy(p => p.due).FirstOrDefault();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>There are no scene files here: every load starts an empty scene.</summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.scene.Clear();
            Time.Reset();
        }
    }
}
