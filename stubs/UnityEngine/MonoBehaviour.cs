// Stand-in for Unity's MonoBehaviour, coroutines and yield instructions (engine, not available here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCo(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            var mi = Life.Method(GetType(), methodName);
            if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType))
            {
                Debug.LogError($"Coroutine '{methodName}' couldn't be started!");
                return null;
            }
            return Host.StartCo(this, (IEnumerator)Life.Invoke(this, mi, null), methodName);
        }
        public void StopCoroutine(Coroutine routine) => Host.StopCoroutines(this, c => c == routine);
        public void StopCoroutine(string methodName) => Host.StopCoroutines(this, c => c.method == methodName);

        // Invoke follows game time and, as in Unity, also runs while the object is inactive.
        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Inv { b = this, name = methodName, due = Time.timeD + time });
        public void CancelInvoke(string methodName) { foreach (var i in Host.invokes) if (i.b == this && i.name == methodName) i.gone = true; }
    }

    /// <summary>
    /// Unity's Coroutine derives from YieldInstruction; this stub has no base class.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new();
        internal object wait;
        internal int frame;
        internal double until;
        internal bool done;
    }

    /// <summary>
    /// Unlike Unity's WaitForSeconds, this stub does not derive from YieldInstruction.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Run as a nested routine: MoveNext (still waiting) is checked once a frame.
    public sealed class WaitUntil : IEnumerator
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public object Current => null;
        public bool MoveNext() => !predicate();
        public void Reset() { }
    }

    /// <summary>
    /// Unlike Unity's AsyncOperation, this stub has no YieldInstruction base and no completed
    /// event.
    /// </summary>
    public class AsyncOperation
    {
        internal string scene;
        bool done;
        public virtual bool isDone => done;
        public virtual float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        internal void Finish() { done = true; progress = 1; }
    }
}
