/*
 * Byte enum of animation scenarios. Each member carries a Scenario attribute naming its group: the
 * three main-role attacks share one group, the two enemy attacks another, and the two appearing
 * scenarios a third. Values are implicit from zero in declaration order, so reordering members
 * changes their byte values.
 */
namespace Assets.Scripts.Shared
{
    /// <summary>
    /// Типы анимационных сценариев
    /// </summary>
    public enum AnimationScenario : byte
    {
        [Scenario(ScenarioGroupEnum.Undefined)]
        Undefined = 0,
        /// <summary>
        /// Объект простоя, дает возможность считать, что
        /// в игре есть анимация хоть где-то - на игровой площадке,
        /// в окне выигрыша, проигрыша...
        /// </summary>
        [Scenario(ScenarioGroupEnum.NoActivity)]
        NoActivity,
        /// <summary>
        /// Пешее перемещение статиста через локацию
        /// </summary>
        [Scenario(ScenarioGroupEnum.MainRoleWalking)]
        MainRoleObjectWalking,
        /// <summary>
        /// Нападение на врага, с уничтожением сразу 
        /// (не доходя до повреждений)
        /// </summary>
        [Scenario(ScenarioGroupEnum.MainRoleAttackScenario)]
        MainRoleObjectAttackSuperAttackEnemyDestruction,
        /// <summary>
        /// Enemy appearing sits between two main-role attacks, and its position fixes its byte
        /// value, so new members belong at the end.
        /// </summary>
        [Scenario(ScenarioGroupEnum.AppearingScenario)]
        EnemyRoleAppearing,
        /// <summary>
        /// Нападение на врага, с уничтожением
        /// </summary>
        [Scenario(ScenarioGroupEnum.MainRoleAttackScenario)]
        MainRoleObjectAttackEnemyDamage,
        /// <summary>
        /// The damage and destruction variants of an enemy attack share the EnemyAttackScenario
        /// group.
        /// </summary>
        [Scenario(ScenarioGroupEnum.EnemyAttackScenario)]
        EnemyAttackMainRoleDamage,
        [Scenario(ScenarioGroupEnum.EnemyAttackScenario)]
        EnemyAttackMainRoleDestruction,
        [Scenario(ScenarioGroupEnum.MainRoleAttackScenario)]
        MainRoleObjectAttackEnemyDestruction,
        [Scenario(ScenarioGroupEnum.AppearingScenario)]
        MainRoleAppearing
    }
}//namespace
