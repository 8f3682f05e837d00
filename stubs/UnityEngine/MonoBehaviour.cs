// Part of a plain stand-in for the Unity engine: the base of game scripts (messages are found by name, see Engine).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the method after the given game time (scaled), from the frame loop.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time);
        }

        /// <summary>Drops this script's pending calls of the method.</summary>
        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }

        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Run();
            return c;
        }

        /// <summary>
        /// As in Unity, stopping by name reaches only coroutines started by name (StartCoroutine(string)), which
        /// this stand-in does not offer: coroutines started with an IEnumerator go on.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines)
                if (c.owner == this)
                    c.done = true;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
