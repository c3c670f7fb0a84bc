/*
 * Applies a border description to one blocked puzzle object by passing it to a single border
 * state, which the constructor creates for that object and makes current. Each SetState call goes
 * to that state.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;

namespace Assets.Scripts.State.Classes.Border
{
    /// <summary>
    /// Класс, который управляет "бордюром" для разруш заблокированных объектов 
    /// </summary>
    public class BorderStateManager
    {
        private readonly PuzzleGameObject _blockedObject;
        private IStateBorder _currentStateBorder;

        public BorderStateManager(PuzzleGameObject blockedObject)
        {
            _blockedObject = blockedObject;
            StateBorder_0000 = new StateBorder0000(_blockedObject);
            _currentStateBorder = StateBorder_0000;
        }

        private IStateBorder StateBorder_0000 { get; set; }

        public void SetState(Shared.BorderStructure border)
        {
            // _currentStateBorder is assigned only in the constructor, so every call reaches the
            // StateBorder0000 instance created there.
            _currentStateBorder.ApplyMode(border);
        }
    }
}
