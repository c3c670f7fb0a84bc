using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.Interfaces;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Configuration.Animations
{
    /// <summary>
    /// Конфигуратор для состояний. Содержит информирование аниматоров, мувабле сущности 
    /// и репозитории воркеров, занимающихся исполнением "инструкций" изсостояния
    /// и занимающихся эффектами перемещения.
    /// </summary>
    /// <typeparam name="T">Тип игровго объекта, с которым связан аниматор.</typeparam>
    public interface IStrategyConfigurationForPlayer<T> where T : ActionAreaGameObject
    {
        /// <summary>
        /// Игровой самого верхнего уровня
        /// </summary>
        T PlayerObject { get; set; }

        /// <summary>
        /// Перемещается ли объект на ячейку.
        /// </summary>
        IMovable Movable { get; set; }

        IMoveEffectable MoveEffectable { get; set; }

        /// <summary>
        /// Цель перемещения игрового объекта играбельного уровня.
        /// </summary>
        IWalkableAP WalkableAP { get; set; }

        IRunnableAP RunnableAP { get; set; }

        /// <summary>
        /// Способность атаковать другого игрока
        /// </summary>
        IAttackableAP AttackableAP { get; set; }

        /// <summary>
        /// Способность атаковать другого игрока
        /// </summary>
        ISuperAttackableAP SuperAttackableAP { get; set; }

        /// <summary>
        /// Способность торжествовать победу
        /// </summary>
        IVictorableAP VictorableAP { get; set; }
        
        IDamagableAP DamagableAP { get; set; }

        ISuperDamagableAP SuperDamagableAP { get; set; }
        
        IDestructionableAP DestructionableAP { get; set; }

        IAppearableAP AppearableAP { get; set; }

        IDefaultAP DefaultStater { get; set; }

        PlayerRoleEnum PlayerRole { get; set; }

        IManagementLife Management { get; set; }

        /// <summary>
        /// Включены ли звуки для этого Player-а.
        /// </summary>
        bool IsSoundActive { get; set; }

        float AnimatorSpeed { get; set; }

        /// <summary>
        /// Поверхностное клонирование
        /// </summary>
        IStrategyConfigurationForPlayer<T> Clone();
    }
}
