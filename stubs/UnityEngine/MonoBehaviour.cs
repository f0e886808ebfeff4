// Stand-in for UnityEngine.MonoBehaviour (Unity engine): coroutines and Invoke by method name, run
// by the stand-in's frame loop (World).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return World.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            World.StopCoroutines(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            World.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            World.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            World.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            World.CancelInvoke(this, methodName);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal object waitingFor;
        internal float waitStart;
        internal int waitFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// WaitUntil derives from YieldInstruction here and is not an IEnumerator. In Unity it is a
    /// CustomYieldInstruction, so a routine can also read its keepWaiting.
    /// </summary>
    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly System.Func<bool> predicate;

        public WaitUntil(System.Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }
}
