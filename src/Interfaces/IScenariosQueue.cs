/*
 * Queue of animation scenarios with peek, clear, emptiness and count. It is internal, so it is
 * visible only inside its assembly.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Interfaces
{
    /// <summary>
    /// Очередь сценариев.
    /// </summary>
    internal interface IScenariosQueue
    {
        AnimationScenario Peek();
        void Enqueue(AnimationScenario scenario);
        AnimationScenario Dequeue();
        void Clear();
        bool IsEmpty { get; }
        int Count { get; }
    }
}
