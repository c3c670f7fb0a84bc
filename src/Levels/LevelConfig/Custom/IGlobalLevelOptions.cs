/*
 * Global switches read during level setup: which external fill, random and data providers to use,
 * test and logging options, debug mode, and cheat overrides.
 */
namespace Assets.Scripts.Levels.LevelConfig.Custom
{    
    public interface IGlobalLevelOptions
    {
        bool UseExternalGridFiller { get; }
        bool UseExternalRandomProvider { get; }
        bool UseSelectiveDataProvider { get; }

        bool UseNUnitTests { get; }
        bool LogToFile { get; }
        bool LogToFlurry { get; }
        string TagsToLogInCommonFile { get; }
        string TagsNotToSaveInFiles { get; }
        bool LevelDebugMode { get; }

        //Cheats
        bool OpenAllLevels { get; }
        /// <summary>
        /// Each Override flag pairs with an int of the same subject, such as OverrideHeroHealth
        /// with HeroHealth or OverrideMoves with Moves.
        /// </summary>
        bool OverrideHeroExperience { get; }
        int HeroExperience { get; }
        bool OverrideHeroHealth { get; }
        bool OverrideHeroArmor { get; }
        int HeroHealth { get; }
        int HeroArmor { get; }

        bool OverrideEnemyHealth { get; }
        int EnemyHealth { get; }

        bool OverrideMoves { get; }
        int Moves { get; }

        bool OverrideSoftCurrency { get; }
        int SoftCurrency { get; }
        bool OverrideHardCurrency { get; }
        int HardCurrency { get; }
    }
}
