// Unity engine stand-in: MonoBehaviour with coroutines, Invoke/InvokeRepeating and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, onEnable, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCo(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Host.Method(GetType(), methodName, value, true);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = (IEnumerator)Host.Call(this, m, value);
            return e == null ? null : Host.StartCo(this, e, methodName);
        }
        public void StopCoroutine(string methodName) => Host.StopCo(c => c.owner == this && c.method == methodName);
        public void StopAllCoroutines() => Host.StopCo(c => c.owner == this);

        public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Inv { owner = this, name = methodName, due = Host.now + time, rate = -1 });
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Inv { owner = this, name = methodName, due = Host.now + time, rate = repeatRate });
        public void CancelInvoke() => Host.invokes.ForEach(i => { if (i.owner == this) i.cancelled = true; });
        public void CancelInvoke(string methodName) => Host.invokes.ForEach(i => { if (i.owner == this && i.name == methodName) i.cancelled = true; });
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string method;
        internal Stack<IEnumerator> stack = new();
        internal bool done;
        internal int kind, frame;
        internal double until;
        internal object wait;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Empty here; Unity's AsyncOperation exposes isDone, progress and allowSceneActivation.
    /// </summary>
    public class AsyncOperation : YieldInstruction { }
}
