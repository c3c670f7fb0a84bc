/*
 * Identifies each kind of UI element: the dark overlay, the gameplay screen, popups, list items,
 * map screens, an active star and tutorial steps. Tutorial steps are numbered and some have
 * sub-steps, such as TutorialKillEnemies2_1.
 */
namespace Assets.Scripts.GUI
{
    public enum UIElementTypeEnum
    {
        /// <summary>
        /// No member has an explicit value, so each one takes its position: Undefined is 0,
        /// DarkAlpha 1, GamePlay 2, and so on. Inserting or reordering members shifts every later
        /// value wherever these values are stored as numbers.
        /// </summary>
        Undefined
        , DarkAlpha
        , GamePlay
        , PopupSample
        , PopupLoadout
        , PopupPause
        , PopupSettings
        , PopupBuy
        , PopupBuyBoost
        , PopupNotEnough       
        , PopupGearShop
        , PopupLevelTarget
        , PopupInApp
        , PopupGearSell
        , Popup5LevelCompleted
        , PopupFirstPass
        , PopupCredits
        , PopupHelp
        , ItemInApp
        , ItemBoost
        , ItemMapLevel
        , ItemGear
        , PopupLoading
        , PopupChooseHero
        , EQMap
        , EQMapOld
        , PopupLevelUp
        , StarActive
        , PopupWin
        , PopupInternetNotReachable
        , PopupLose
        , PopupOutOfConstraint
        , TutorialBoost1
        , TutorialBoost2
        , TutorialBoost3
        , TutorialCaptured1
        , TutorialCaptured2
        , TutorialCollect1
        , TutorialCollect2
        , TutorialCollectWow1
        , TutorialCollectWow2
        , TutorialDigging1
        , TutorialDigging2
        , TutorialDropping1
        , TutorialDropping2
        , TutorialKillEnemies1
        , TutorialKillEnemies2
        , TutorialKillEnemies2_1
        , TutorialKillEnemies3_1
        , TutorialKillEnemies3
        , TutorialKillEnemies4
        , TutorialMain1        
        , TutorialMain2
        , TutorialPrison1
        , TutorialPrison2
        , TutorialSlime1
        , TutorialSlime2
        , TutorialNameHero
        , TutorialLevelUp
        , PopupGetEnergy 
        , PopupQuit
    }
}
