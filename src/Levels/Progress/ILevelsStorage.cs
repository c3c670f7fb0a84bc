/*
 * Keeps the player's level progress: the highest opened level, the last played and current levels,
 * and per-level progress records. Update records either progress for a level or the last played
 * level, and Synchronize applies data from a progress storage request. Chech5Finished checks a
 * finished level, and GetAndClearRewardOn5Finished takes that level and the hero level and returns
 * the reward.
 */
using System;
using Assets.Scripts.GUI.Map;

namespace Assets.Scripts.Levels.Progress
{
    public interface ILevelsStorage
    {
        /// <summary>
        /// Уведомитель Progress.LevelsStorage изменения своего состояния
        /// </summary>
        event EventHandler Changed;
        /// <summary>
        /// max (доиграно, 4.5)
        /// </summary>
        LevelNumber MaxOpenedLevel { get; }
        /// <summary>
        /// Доиграно
        /// </summary>
        LevelNumber MaxOpenedLevelOrigin { get; }
        LevelNumber LastLevelPlayed { get; }
        LevelNumber CurrentLevel { get; }
        /// <summary>
        /// Обновить прогресс на LevelProgress
        /// </summary>
        /// <param name="levelNumber"></param>
        /// <param name="levelsProgress"></param>
        void Update(LevelNumber levelNumber, LevelProgress levelsProgress);
        void Update(LevelNumber lastLevelPlayed);
        LevelProgress[] LevelsProgress { get; }
        /// <summary>
        /// Только что законченный уровень был номер 5 или 10 или...и лвл моего персонажа 10. Выдать
        /// необходимую награду
        /// </summary>
        /// <returns></returns>
        bool Chech5Finished(LevelNumber levelNumber);
        LevelReward GetAndClearRewardOn5Finished(LevelNumber levelNumber, int heroLevel);
        void Synchronize(LevelProgressStorageRequestData data);
    }
}
