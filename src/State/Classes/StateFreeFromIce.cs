using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.State.Interfaces;

namespace Assets.Scripts.State.Classes
{
    /// <summary>
    /// Класс, отвечающий за управление текстурами для объекта, который не покрыт льдом и делается разрушаемым
    /// Нулевое состояние, когда все 4 вкл и игрок нигде не пересекся с браошим для разрушения объектом
    /// </summary>
    public class StateFreeFromIce<T> : IStateTexturing where T : PuzzleGameObject
    {
        private readonly T _puzzle;
        private readonly HumanoidIcedStatable<T> _stateManager;
        
        public StateFreeFromIce(T puzzle, HumanoidIcedStatable<T> stateManager)
        {
            _puzzle = puzzle;
            _stateManager = stateManager;
        }

        public void ApplyMode(int amountOfObjectsInTrackedList)
        {
            _stateManager.StateTexturing = StateTextureEnum.RemoveFromTrack;
            _puzzle.OnChanged(EventMessages.EventSoundInvokeForPuzzle);
        }
    }
}
