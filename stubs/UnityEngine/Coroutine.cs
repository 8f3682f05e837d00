// Part of a plain stand-in for the Unity engine: a running coroutine (a stack of nested IEnumerators).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal bool done;
        Stack<IEnumerator> stack = new Stack<IEnumerator>();
        int frame;
        double until;
        bool atEnd;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        /// <summary>Due in this pass of the frame loop: the main one (atEnd false) or the end of the frame.</summary>
        internal bool Ready(bool endOfFrame)
        {
            return !done && atEnd == endOfFrame && Engine.frame >= frame && Engine.clock + 1e-5 >= until
                && (waitFor == null || waitFor.done);
        }

        /// <summary>Runs to the next yield and notes what it waits for; when it ends, a coroutine
        /// waiting for it goes on at once.</summary>
        internal void Run()
        {
            while (!done)
            {
                IEnumerator e = stack.Peek();
                if (!e.MoveNext())
                {
                    stack.Pop();
                    done = done || stack.Count == 0;
                    continue;
                }
                object y = e.Current;
                if (y is IEnumerator)
                {
                    stack.Push((IEnumerator)y);
                    continue;
                }
                waitFor = y as Coroutine;
                until = y is WaitForSeconds ? Engine.clock + ((WaitForSeconds)y).seconds : 0;
                atEnd = y is WaitForEndOfFrame;
                frame = Engine.frame + (atEnd && !Engine.atEndOfFrame ? 0 : 1);
                return;
            }
            foreach (Coroutine c in Engine.coroutines.ToArray())
                if (c.waitFor == this && !c.done && !c.atEnd)
                {
                    c.waitFor = null;
                    c.Run();
                }
        }
    }
}
