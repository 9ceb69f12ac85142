// Stand-in for UnityEngine.MonoBehaviour with its coroutines and Invoke; the player loop that runs
// them is in Host.cs.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // As Unity: an inactive object starts no coroutine; the error is logged and nothing runs.
            if (owner.activeInHierarchy) return Host.StartRoutine(this, routine, null, 0);
            Host.Print($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
            return null;
        }
        public void StopCoroutine(IEnumerator routine) => Host.StopRoutines(r => r.iterator == routine && routine != null);
        public void StopCoroutine(Coroutine routine) => Host.StopRoutines(r => r == routine);
        public void StopAllCoroutines() => Host.StopRoutines(r => r.owner == this && r.iterator != null);
        public void Invoke(string methodName, float time) => Host.StartRoutine(this, null, methodName, time);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator iterator;
        internal string invoke;
        internal double dueAt;
        internal long dueFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
