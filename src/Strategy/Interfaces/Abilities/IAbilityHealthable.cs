namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    public interface IAbilityHealthable
    {
        /// <summary>
        /// Базовое количество ОЗ
        /// </summary>
        int BaseHealth { get; }

        /// <summary>
        /// Текущее количество ОЗ
        /// </summary>
        int CurrentHealth { get; }

        void MediatorDecreaseHelth(int amount);

        void MediatorIncreaseHelth(int amount);

        /// <summary>
        /// Установить ОЗ, например из визитора экспириенса, когда он проиходит в другом уровне абстации
        /// </summary>
        /// <param name="amount"></param>
        void SetHealthDynamically(int amount);
    }
}
