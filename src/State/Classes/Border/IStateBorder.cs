/*
 * A border state of a bordered obstacle: applies the sides of a border to the obstacle's materials.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.State.Classes.Border
{
    public interface IStateBorder
    {
        void ApplyMode(BorderStructure border);
    }
}
