/*
 * Stands in for the ice texture manager where no texture state is kept. Both SetState overloads
 * ignore their input, GetState returns 0, and StateTexturing always reports FreeFromTexture.
 */
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.State
{
    /// <summary>
    /// Класс главного управления текстурами для объекта, покрытого льдом (NoPattern версия)
    /// </summary>
    public class NoHumanoidStatable : ITexturingStatable
    {
        public NoHumanoidStatable()
        {
        }

        public void SetState(int amountOfObjectsinTrackedList)
        {
        }

        public void SetState(StateTextureEnum stateTexture)
        {
        }

        public int GetState()
        {
            return 0;
        }

        /// <summary>
        /// This is a get-only property, so the reported stage can never change.
        /// </summary>
        public StateTextureEnum StateTexturing
        {
            get
            {
                return StateTextureEnum.FreeFromTexture;
            }
        }
    }
}
