// Stands in for Unity's coroutine scheduler and yield instructions (Coroutine, WaitForSeconds).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Waiting;
        internal float WaitUntil;
        internal int Frame;
        internal bool Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }

    internal static class Coroutines
    {
        private static readonly List<Coroutine> _running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            var co = new Coroutine { Owner = owner };
            co.Stack.Push(routine);
            _running.Add(co);
            advance(co);
            return co;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var co in _running) if (ReferenceEquals(co.Owner, owner)) co.Done = true;
        }

        internal static void Clear() => _running.Clear();

        /// <summary>Resumes every coroutine whose wait is over.</summary>
        internal static void Tick()
        {
            foreach (var co in _running.ToArray())
            {
                if (co.Done) continue;
                if (co.Owner._destroyed || !co.Owner.gameObject.activeInHierarchy) { co.Done = true; continue; }
                if (ready(co)) advance(co);
            }
            _running.RemoveAll(c => c.Done);
        }

        private static bool ready(Coroutine co)
        {
            switch (co.Waiting)
            {
                case WaitForSeconds _: return Time.time >= co.WaitUntil;
                case Coroutine other: return other.Done;
                case AsyncOperation op: return op.isDone;
                default: return Time.frameCount > co.Frame;
            }
        }

        private static void advance(Coroutine co)
        {
            co.Waiting = null;
            while (co.Stack.Count > 0 && !co.Done)
            {
                IEnumerator top = co.Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Engine.Fail(e); break; }
                if (!more) { co.Stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.Stack.Push(nested); continue; }
                co.Waiting = y;
                co.Frame = Time.frameCount;
                if (y is WaitForSeconds w) co.WaitUntil = Time.time + w.Seconds;
                return;
            }
            co.Done = true;
        }
    }
}
