/*
 * First-in, first-out queue of the animation scenarios waiting to play.
 */
using System.Collections.Generic;

using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Animation.Queue
{
    /// <summary>
    /// Wraps a Queue&lt;AnimationScenario&gt; behind IScenariosQueue. Scenarios come out of Peek
    /// and Dequeue in the order Enqueue put them in, and IsEmpty and Count both read the inner
    /// queue's count.
    /// </summary>
    internal class ScenariosQueue : IScenariosQueue
    {
        private readonly Queue<AnimationScenario> _scenarios = new Queue<AnimationScenario>();

        public AnimationScenario Peek()
        {
            return _scenarios.Peek();
        }

        public void Enqueue(AnimationScenario scenario)
        {
            _scenarios.Enqueue(scenario);
        }

        /// <summary>
        /// Like Peek, this throws InvalidOperationException on an empty queue, so check IsEmpty
        /// first.
        /// </summary>
        public AnimationScenario Dequeue()
        {
            return _scenarios.Dequeue();
        }

        public void Clear()
        {
            _scenarios.Clear();
        }

        public bool IsEmpty
        {
            get { return _scenarios.Count == 0; }
        }

        public int Count
        {
            get { return _scenarios.Count; }
        }
    }
}
