/*
 * Builds a set of UI lookup tables once, in the static constructor, the first time any member of
 * UiConstants is touched, and answers queries against them. The tables map enum values to prefab
 * names, sprite names, popup titles and objective texts, and map roles and equipment identifiers
 * to textures loaded through Unity's Resources.Load. Each dictionary is created just before the
 * helper that fills it, so every fill method needs its field to exist already. Lookup methods fall
 * back to a default entry or return null for missing keys. The two description methods build
 * player-facing objective sentences from the string patterns and a level's objective data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Extensions;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.GUI.RootElements;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GUI
{
    /// <summary>
    /// All members are static. Any exception thrown while the static constructor fills the tables
    /// surfaces as a TypeInitializationException, and the type then stays unusable for the rest of
    /// the run.
    /// </summary>
    public static class UiConstants
    {
        /// <summary>
        /// Maps each UI element kind to its prefab name and is filled by
        /// FillDictionaryUiPrefabNames. The setters are private, so only this class can replace
        /// these dictionaries, though callers holding a reference can still change their contents.
        /// </summary>
        public static Dictionary<UIElementTypeEnum, string> UiPrefabNames { get; private set; }
        /// <summary>
        /// Sprite name per level objective. It is read through GetUiLevelTypeSprites, which
        /// substitutes the CollectMatch entry for any objective absent here.
        /// </summary>
        public static Dictionary<LevelPrimaryObjectiveEnum, string> UiLevelTypeSprites { get; private set; }
        public static Dictionary<LocationTypeEnum, string> UiGameBoardBackNames { get; private set; }
        public static Dictionary<LocationTypeEnum, string> UiMapLocationsBackNames { get; private set; }

        public static Dictionary<CurrencyTypeEnum, string> UiCurrencySprites { get; private set; }

        public static Dictionary<InAppTabType, string> UiInAppTitles { get; private set; }
        /// <summary>
        /// Filled inline in the static constructor rather than by a helper. A fail type without an
        /// entry throws KeyNotFoundException when it is used as an index.
        /// </summary>
        public static Dictionary<LevelFailTypeEnum, string> UiPopupOutOfTitles { get; private set; }
        public static Dictionary<PopupGearStateEnum, string> UiPopupGearTitles { get; private set; }

        /// <summary>
        /// Holds only the equipment textures that actually loaded. Combinations with no asset get
        /// no key at all, which is why GetTextureUriByEquipmentId returns null for them.
        /// </summary>
        public static Dictionary<EquipmentIdentifierStruct, Texture2D> ResourceEquipmentTextures { get; private set; }


        /// <summary>
        /// Short currency words, filled inline in the static constructor with one entry each for
        /// Soft and Hard.
        /// </summary>
        public static Dictionary<CurrencyTypeEnum, string> UiCurrencyTitleStrings { get; private set; }

        public const string ElementsPrefabsPath = "Prefabs/EQUI/";
        /// <summary>
        /// Resolves to "Prefabs/EQUI/Tutorials/".
        /// </summary>
        public static readonly string TutorialsPrefabsPath = ElementsPrefabsPath + "Tutorials/";

        public const string PathDefaultAvatarTextures = "Textures/UI/Avatars/";

        /// <summary>
        /// Private, so outside code reads it only through GetAvatarDefaultTexture. A stored value
        /// can be null if Resources.Load found no texture at the path.
        /// </summary>
        private static readonly Dictionary<PlayerRoleEnum, Texture2D> UiAvatarTextures;

        /// <summary>
        /// Format patterns for the level target line. For most objectives {0} receives the count
        /// and {1} a plural suffix chosen by GetLevelObjectiveDescriptionExtended. The Collect
        /// pattern differs: it takes a count, a color and an item text.
        /// </summary>
        public static readonly Dictionary<LevelPrimaryObjectiveEnum, string> UiLevelTargetStringPatterns;
        /// <summary>
        /// These tables are keyed by objective and read by GetLevelObjectiveDescriptionSimple. The
        /// three do not share the same key set, so an objective present in one table can be missing
        /// from another.
        /// </summary>
        public static readonly Dictionary<LevelPrimaryObjectiveEnum, string> UiPopupLoadoutStrings;
        public static readonly Dictionary<LevelPrimaryObjectiveEnum, string> UiPopupWinStrings;
        public static readonly Dictionary<LevelPrimaryObjectiveEnum, string> UiPopupLoseStrings;

        /// <summary>
        /// Holds tutorial prefab names only, separate from UiPrefabNames, so tutorial kinds are
        /// looked up here and not there.
        /// </summary>
        public static readonly Dictionary<UIElementTypeEnum, string> UiTutorialPrefabName;

        public const int MinUiElementsDepthDiff = 2;
        public const float NumberDeltaCoeffForXpProgressBar = 0.05f; // количество секунд, которые требуются, 
        //чтобы счетчик набрал дельту по занчению прогресса

        static UiConstants()
        {
            // Every dictionary is assigned before its Fill method runs. Swapping such a pair would
            // make the Fill call hit a null field and fail type initialization.
            UiTutorialPrefabName = new Dictionary<UIElementTypeEnum, string>();
            FillDictionaryTutorialPrefabNames();


            // Equipment textures are loaded eagerly here. The first touch of UiConstants therefore
            // pays for a Resources.Load attempt for every role, gradation, slot and gear type
            // combination.
            ResourceEquipmentTextures = new Dictionary<EquipmentIdentifierStruct, Texture2D>();
            FillDictionaryEquipmentTextures();

            UiPrefabNames = new Dictionary<UIElementTypeEnum, string>();
            FillDictionaryUiPrefabNames();

            UiLevelTargetStringPatterns = new Dictionary<LevelPrimaryObjectiveEnum, string>();
            FillDictionaryLevelTargetStringPatterns();

            UiPopupLoadoutStrings = new Dictionary<LevelPrimaryObjectiveEnum, string>();
            FillDictionaryPopupLoadoutStrings();

            UiPopupWinStrings = new Dictionary<LevelPrimaryObjectiveEnum, string>();
            FillDictionaryPopupWinStrings();
            UiPopupLoseStrings = new Dictionary<LevelPrimaryObjectiveEnum, string>();
            FillDictionaryPopupLoseStrings();

            UiInAppTitles = new Dictionary<InAppTabType, string>();
            FillDictionaryInAppTitles();

            UiAvatarTextures = new Dictionary<PlayerRoleEnum, Texture2D>();
            FillDictionaryAvatarTextures();

            UiCurrencySprites = new Dictionary<CurrencyTypeEnum, string>();
            UiGameBoardBackNames = new Dictionary<LocationTypeEnum, string>();
            UiMapLocationsBackNames = new Dictionary<LocationTypeEnum, string>();

            // Collection initializers behave like Add, so a repeated key here would throw
            // ArgumentException during type initialization.
            UiCurrencyTitleStrings = new Dictionary<CurrencyTypeEnum, string>
            {
                {CurrencyTypeEnum.Soft, "Coins!"},
                {CurrencyTypeEnum.Hard, "Gold!"}
            };

            UiPopupOutOfTitles = new Dictionary<LevelFailTypeEnum, string>
            {
                {LevelFailTypeEnum.OutOfTime, "Time!"},
                {LevelFailTypeEnum.OutOfSteps, "Moves!"},
                {LevelFailTypeEnum.OutOfHP, "Health!"},
            };

            UiPopupGearTitles = new Dictionary<PopupGearStateEnum, string>();
            FillDictionaryPopupGearTitles();

            UiCurrencySprites = new Dictionary<CurrencyTypeEnum, string>();
            FillDictionaryCurrencySpriteNames();

            UiLevelTypeSprites = new Dictionary<LevelPrimaryObjectiveEnum, string>();
            FillDictionaryLevelTypeSpriteNames();
        }

        private static void FillDictionaryAvatarTextures()
        {
            // Only MainRoleWarrior gets an entry, so GetAvatarDefaultTexture falls back to it for
            // every other role. If no texture exists at Textures/UI/Avatars/MainRoleWarrior,
            // Resources.Load returns null and that null is stored as the value.
            UiAvatarTextures.Add(PlayerRoleEnum.MainRoleWarrior, Resources.Load<Texture2D>(PathDefaultAvatarTextures + "MainRoleWarrior"));
        }

        private static void FillDictionaryInAppTitles()
        {
            UiInAppTitles.Add(InAppTabType.CurrencySoft, "Buy Coins!");
            UiInAppTitles.Add(InAppTabType.CurrencyHard, "Buy Gold!");
        }

        private static void FillDictionaryTutorialPrefabNames()
        {
            // Dictionary.Add throws on a repeated key, so each UIElementTypeEnum value may appear
            // only once in this table.
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialBoost1, "_EQUITutorial_boost_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialBoost2, "_EQUITutorial_boost_2");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialBoost3, "_EQUITutorial_boost_3");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialPrison1, "_EQUITutorial_prison_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialPrison2, "_EQUITutorial_prison_2");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialCollect1, "_EQUITutorial_collect_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialCollect2, "_EQUITutorial_collect_2");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialCollectWow1, "_EQUITutorial_collect_wow_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialCollectWow2, "_EQUITutorial_collect_wow_2");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialCaptured1, "_EQUITutorial_captured_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialCaptured2, "_EQUITutorial_captured_2");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialDigging1, "_EQUITutorial_digging_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialDigging2, "_EQUITutorial_digging_2");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialDropping1, "_EQUITutorial_dropping_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialDropping2, "_EQUITutorial_dropping_2");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialKillEnemies1, "_EQUITutorial_kill_enemies_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialKillEnemies2, "_EQUITutorial_kill_enemies_2");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialKillEnemies2_1, "_EQUITutorial_kill_enemies_2_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialKillEnemies3, "_EQUITutorial_kill_enemies_3");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialKillEnemies3_1, "_EQUITutorial_kill_enemies_3_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialKillEnemies4, "_EQUITutorial_kill_enemies_4");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialMain1, "_EQUITutorial_main_tut_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialMain2, "_EQUITutorial_main_tut_2");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialSlime1, "_EQUITutorial_slime_1");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialSlime2, "_EQUITutorial_slime_2");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialNameHero, "_EQUITutorial_NameHero");
            UiTutorialPrefabName.Add(UIElementTypeEnum.TutorialLevelUp, "_EQUITutorial_LevelUp");
        }

        private static void FillDictionaryPopupGearTitles()
        {
            UiPopupGearTitles.Add(PopupGearStateEnum.Shop, "Gear Shop");
            UiPopupGearTitles.Add(PopupGearStateEnum.Inventory, "Inventory");
        }

        private static void FillDictionaryPopupLoseStrings()
        {
            // Has no CollectMatch entry, and neither does the loadout table.
            // GetLevelObjectiveDescriptionSimple therefore throws KeyNotFoundException for
            // CollectMatch in the lose and loadout views.
            UiPopupLoseStrings.Add(LevelPrimaryObjectiveEnum.Collect, "You didn’t collect all supplies!");
            UiPopupLoseStrings.Add(LevelPrimaryObjectiveEnum.Dropping, "You didn’t save all the villagers!");
            UiPopupLoseStrings.Add(LevelPrimaryObjectiveEnum.KillEnemies, "You didn’t defeat all the enemies!");
            UiPopupLoseStrings.Add(LevelPrimaryObjectiveEnum.Capture, "You didn’t free all the prisoners!");
            UiPopupLoseStrings.Add(LevelPrimaryObjectiveEnum.Digging, " You didn’t clear all the dirt!");
        }

        private static void FillDictionaryPopupWinStrings()
        {
            // Unlike the loadout and lose tables, this one also covers CollectMatch.
            UiPopupWinStrings.Add(LevelPrimaryObjectiveEnum.Collect, "You collected all supplies! ");
            UiPopupWinStrings.Add(LevelPrimaryObjectiveEnum.CollectMatch, "You collected all supplies! ");
            UiPopupWinStrings.Add(LevelPrimaryObjectiveEnum.Dropping, "You saved all the villagers!");
            UiPopupWinStrings.Add(LevelPrimaryObjectiveEnum.KillEnemies, "You defeated all the enemies!");
            UiPopupWinStrings.Add(LevelPrimaryObjectiveEnum.Capture, "You freed all the prisoners!");
            UiPopupWinStrings.Add(LevelPrimaryObjectiveEnum.Digging, "You cleared all the dirt!");
        }

        private static void FillDictionaryPopupLoadoutStrings()
        {
            UiPopupLoadoutStrings.Add(LevelPrimaryObjectiveEnum.Collect, "Collect supplies to get to the next level!");
            UiPopupLoadoutStrings.Add(LevelPrimaryObjectiveEnum.Dropping, "Save all the villagers to reach the next level!");
            UiPopupLoadoutStrings.Add(LevelPrimaryObjectiveEnum.KillEnemies, "Defeat all the enemies to progress to the next level!");
            UiPopupLoadoutStrings.Add(LevelPrimaryObjectiveEnum.Capture, "Free all the prisoners to get to the next level!");
            UiPopupLoadoutStrings.Add(LevelPrimaryObjectiveEnum.Digging, "Dig through old dirt and rock to move to the next level!");
        }

        private static void FillDictionaryLevelTargetStringPatterns()
        {
            // Used once per entry by the CollectMatchByTypeAndColor branch, with {0} the count,
            // {1} the color and {2} the item text. The leading and trailing spaces keep the
            // concatenated entries apart.
            UiLevelTargetStringPatterns.Add(LevelPrimaryObjectiveEnum.Collect, "  Collect {0} {1} {2} (s) ");
            // The plural comes from the suffix: 1 gives "  Collect 1 Supply" and 4 gives "
            // Collect 4 Supplies".
            UiLevelTargetStringPatterns.Add(LevelPrimaryObjectiveEnum.CollectMatch, "  Collect {0} Suppl{1}");
            UiLevelTargetStringPatterns.Add(LevelPrimaryObjectiveEnum.Dropping, "Save {0} Villager{1}");
            UiLevelTargetStringPatterns.Add(LevelPrimaryObjectiveEnum.Capture, "Open {0} Prison{1}");
            UiLevelTargetStringPatterns.Add(LevelPrimaryObjectiveEnum.KillEnemies, "Kill {0} enem{1}");
            UiLevelTargetStringPatterns.Add(LevelPrimaryObjectiveEnum.CollectMatchByTypeAndColor, "Fill {0} Pockets");
            UiLevelTargetStringPatterns.Add(LevelPrimaryObjectiveEnum.OpenRunicDoors, "Open {0} Prison{1}");
            UiLevelTargetStringPatterns.Add(LevelPrimaryObjectiveEnum.FreeFromCapture, "Free {0} Captured villager{1}");
            UiLevelTargetStringPatterns.Add(LevelPrimaryObjectiveEnum.Digging, "Dig through {0} row{1} of rock and dirt");
        }

        private static void FillDictionaryLevelTypeSpriteNames()
        {
            // CollectMatch also serves as the fallback in GetUiLevelTypeSprites, so removing this
            // entry would make every fallback throw KeyNotFoundException.
            UiLevelTypeSprites.Add(LevelPrimaryObjectiveEnum.CollectMatch, "imgLevelTarget_Collect_1");
            UiLevelTypeSprites.Add(LevelPrimaryObjectiveEnum.Collect, "imgLevelTarget_Collect_1");
            UiLevelTypeSprites.Add(LevelPrimaryObjectiveEnum.KillEnemies, "imgLevelTarget_KillMonsters");
            UiLevelTypeSprites.Add(LevelPrimaryObjectiveEnum.Dropping, "imgLevelTarget_Dropping");
            UiLevelTypeSprites.Add(LevelPrimaryObjectiveEnum.Capture, "imgLevelTarget_Prison");
            UiLevelTypeSprites.Add(LevelPrimaryObjectiveEnum.OpenRunicDoors, "imgLevelTarget_RunicDoor");
            UiLevelTypeSprites.Add(LevelPrimaryObjectiveEnum.FreeFromCapture, "imgLevelTarget_SavePerson");
            UiLevelTypeSprites.Add(LevelPrimaryObjectiveEnum.Digging, "imgLevelTarget_Digging");
        }

        private static void FillDictionaryCurrencySpriteNames()
        {
            UiCurrencySprites.Add(CurrencyTypeEnum.Soft, "imgCoin");
            UiCurrencySprites.Add(CurrencyTypeEnum.Hard, "imgGold");
        }

        public static string GetUiLevelTypeSprites(LevelPrimaryObjectiveEnum primaryObjective)
        {
            // An objective missing from the table, such as CollectMatchByTypeAndColor, is logged
            // only when the external grid filler or external random provider option is set.
            // Otherwise the fallback happens silently.
            if (!UiLevelTypeSprites.ContainsKey(primaryObjective))
            {
                if (GameData.Instance.GlobalLevelOptions.UseExternalGridFiller ||
                    GameData.Instance.GlobalLevelOptions.UseExternalRandomProvider)
                {
                    Debug.LogError("No sprite for " + primaryObjective);
                }
                // Falls back to the CollectMatch sprite, imgLevelTarget_Collect_1.
                return UiLevelTypeSprites[LevelPrimaryObjectiveEnum.CollectMatch];
            }

            return UiLevelTypeSprites[primaryObjective];
        }

        public static Texture2D GetAvatarDefaultTexture(PlayerRoleEnum role)
        {
            // Any role other than MainRoleWarrior logs an error and returns the warrior texture,
            // which may itself be null if its load failed.
            if (!UiAvatarTextures.ContainsKey(role))
            {
                Debug.LogError("No default avatar for " + role);
                return UiAvatarTextures[PlayerRoleEnum.MainRoleWarrior];
            }

            return UiAvatarTextures[role];
        }

        private static void FillDictionaryEquipmentTextures()
        {
            // The nested loops try one texture per combination of main role, gradation, gear slot
            // and gear type allowed for that role, and keep only the ones that load.
            var mainRoles = Helper.GetMainRolesTypes();
            var gradations = Helper.GetEquipmentGradations();
            var gearSlots = Helper.GetGearSlots();

            const string textureFolderName = "Textures/UI/";
            foreach (var mainRoleType in mainRoles)
            {
                string stringRole = mainRoleType.ToString();
                // Drops the first eight characters of the enum name, so MainRoleWarrior becomes
                // Warrior. A role name shorter than eight characters would throw
                // ArgumentOutOfRangeException and abort type initialization.
                string stringShortRoleType = stringRole.Substring(8);

                // Maps each gear slot to the gear types this role can use. It is fetched once per
                // role, outside the gradation loop.
                var rolesByGearTypes = Helper.GetGearTypesForMainRole(mainRoleType);

                foreach (var gradation in gradations)
                {
                    foreach (var gearSlot in gearSlots)
                    {
                        // Throws KeyNotFoundException if the role's map has no entry for a slot
                        // returned by GetGearSlots, which aborts type initialization.
                        var gearTypes = rolesByGearTypes[gearSlot];
                        foreach (var gearType in gearTypes)
                        {
                            // For role Warrior, slot S, gear type T and gradation G, the path is
                            // S/2d_Warrior/2d_Warrior_T_G under Textures/UI/, with each part taken
                            // from the value's ToString.
                            string textureLink = gearSlot + "/2d_" + stringShortRoleType + "/2d_" + stringShortRoleType +
                                                 "_" + gearType + "_" + gradation;
                            string fullTextureFileName = textureFolderName + textureLink;
                            var identifier = new EquipmentIdentifierStruct(mainRoleType, gradation, gearSlot, gearType);
                            // Resources.Load returns null when no asset exists at the path, and
                            // the check below relies on that.
                            var image = Resources.Load<Texture2D>(fullTextureFileName);

                            // Missing assets are skipped rather than stored as null, which keeps
                            // the dictionary free of null values. Add still throws if two
                            // iterations produce equal identifiers.
                            if (image != null)
                            {
                                ResourceEquipmentTextures.Add(identifier, image);
                            }
                        }
                    }
                }
            }
        }

        private static void FillDictionaryUiPrefabNames()
        {
            // Each element kind may be added only once. A kind absent here throws
            // KeyNotFoundException when UiPrefabNames is indexed with it.
            UiPrefabNames.Add(UIElementTypeEnum.EQMap, "_EQUIMap");
            UiPrefabNames.Add(UIElementTypeEnum.PopupLoadout, "_EQUILoadout");
            UiPrefabNames.Add(UIElementTypeEnum.PopupPause, "_EQUIPopupPause");
            UiPrefabNames.Add(UIElementTypeEnum.DarkAlpha, "_DarkAlpha");
            UiPrefabNames.Add(UIElementTypeEnum.GamePlay, "_EQUIGameplay");
            UiPrefabNames.Add(UIElementTypeEnum.ItemMapLevel, "_EQMapLevelIcon");
            UiPrefabNames.Add(UIElementTypeEnum.PopupSettings, "_EQUISettings");
            UiPrefabNames.Add(UIElementTypeEnum.PopupGearShop, "_EQUIGearMenu");
            UiPrefabNames.Add(UIElementTypeEnum.PopupLevelTarget, "_EQPopupLevelTarget");
            UiPrefabNames.Add(UIElementTypeEnum.PopupInApp, "_EQUIInApp");
            UiPrefabNames.Add(UIElementTypeEnum.PopupLoading, "_EQUILoading");
            UiPrefabNames.Add(UIElementTypeEnum.PopupChooseHero, "_EQUIChooseHero");
            UiPrefabNames.Add(UIElementTypeEnum.ItemGear, "_EQUIGearItem");
            UiPrefabNames.Add(UIElementTypeEnum.PopupLevelUp, "_EQUIPopupLevelUp");
            UiPrefabNames.Add(UIElementTypeEnum.StarActive, "_EQUIStar");
            UiPrefabNames.Add(UIElementTypeEnum.PopupWin, "_EQUIPopupWin");
            UiPrefabNames.Add(UIElementTypeEnum.PopupLose, "_EQUIPopupLose");
            UiPrefabNames.Add(UIElementTypeEnum.PopupNotEnough, "_EQUIPopupNotEnough");
            UiPrefabNames.Add(UIElementTypeEnum.PopupInternetNotReachable, "_EQUIPopup_Internet");
            UiPrefabNames.Add(UIElementTypeEnum.EQMapOld, "_EQMainMenu_old");
            UiPrefabNames.Add(UIElementTypeEnum.PopupSample, "_EQPopupSample");
            UiPrefabNames.Add(UIElementTypeEnum.PopupGearSell, "_EQUIPopup_Sell");
            UiPrefabNames.Add(UIElementTypeEnum.PopupOutOfConstraint, "_EQUIPopupOutOf");
            UiPrefabNames.Add(UIElementTypeEnum.PopupGetEnergy, "_EQUIGetEnergy");
            UiPrefabNames.Add(UIElementTypeEnum.Popup5LevelCompleted, "_EQUIPopup_5levels");
            UiPrefabNames.Add(UIElementTypeEnum.PopupCredits, "_EQUIPopup_Credits");
            UiPrefabNames.Add(UIElementTypeEnum.PopupHelp, "_EQUIPopup_Help");
            UiPrefabNames.Add(UIElementTypeEnum.PopupFirstPass, "_EQUIPopupFirstPass");
            UiPrefabNames.Add(UIElementTypeEnum.PopupQuit, "_EQUIPopup_Quit");
        }

        public static Texture2D GetTextureUriByEquipmentId(EquipmentIdentifierStruct identifierStruct)
        {
            Texture2D result;
            // TryGetValue avoids the exception an indexer would throw. Callers must handle the
            // null returned for combinations whose texture was not found at load time.
            if (!ResourceEquipmentTextures.TryGetValue(identifierStruct, out result))
            {
                return null;
            }
            return result;
        }

        public static string GetLevelObjectiveDescriptionSimple(LevelObjDescViewAreaEnum typeViewArea, LevelPrimaryObjectiveEnum typeLevel)
        {
            // Undefined yields the text "Undefined", and the three popup areas each read their own
            // table. Any other area value throws ArgumentOutOfRangeException.
            switch (typeViewArea)
            {
                case LevelObjDescViewAreaEnum.Undefined:
                    break;
                case LevelObjDescViewAreaEnum.PopupLoadout:
                    // Indexing throws KeyNotFoundException when the objective has no entry, for
                    // example CollectMatch here or in the lose table.
                    return UiPopupLoadoutStrings[typeLevel];
                case LevelObjDescViewAreaEnum.PopupWin:
                    return UiPopupWinStrings[typeLevel];
                case LevelObjDescViewAreaEnum.PopupLose:
                    return UiPopupLoseStrings[typeLevel];
                default:
                    throw new ArgumentOutOfRangeException("typeViewArea");
            }
            // Reached only through the Undefined case, which breaks out of the switch.
            return LevelObjDescViewAreaEnum.Undefined.ToString();
        }

        public static string GetLevelObjectiveDescriptionExtended(ILevelObjectivePack<PuzzleGameObject, ActionAreaGameObject> packInfo)
        {
            // Only the Moves limitation adds text; Time and MovesAndTime leave movesLimitText
            // empty.
            var moveInfo = packInfo.Restriction;
            var condition = packInfo.PrimaryObjective.Condition;

            string movesLimitText = string.Empty;
            string primaryObjectiveText = string.Empty;
            switch (moveInfo.LimitationType)
            {
                case LevelObjectiveLimitationEnum.Moves:
                    // A zero move count adds nothing. A count of 20 gives " in 20 moves", which is
                    // appended after the objective text.
                    if (moveInfo.MovesAmount != 0)
                    {
                        movesLimitText = " in " + moveInfo.MovesAmount + " moves";
                    }
                    break;
                case LevelObjectiveLimitationEnum.Time:
                    break;
                case LevelObjectiveLimitationEnum.MovesAndTime:
                    break;
            }

            var resultCnt = 0;
            // Objectives without a case here, such as Collect or Capture, leave
            // primaryObjectiveText empty. The result is then only the moves text, or an empty
            // string.
            switch (packInfo.PrimaryObjective.PrimaryObjectiveType)
            {
                case LevelPrimaryObjectiveEnum.CollectMatch:
                    {
                        var targetId = new LevelObjectiveIdentifier(ObjectTypeEnum.ConsumableCrystal);
                        // The condition must be an IDictionary keyed by LevelObjectiveIdentifier,
                        // or the cast throws InvalidCastException. A missing crystal key throws
                        // KeyNotFoundException.
                        resultCnt = ((IDictionary<LevelObjectiveIdentifier, int>)condition)[targetId];
                        // A count of 1 gives "  Collect 1 Supply"; any other count, including 0,
                        // takes the "ies" form.
                        primaryObjectiveText = string.Format(UiLevelTargetStringPatterns[LevelPrimaryObjectiveEnum.CollectMatch], resultCnt, (resultCnt == 1 ? "y": "ies"));
                        break;
                    }
                case LevelPrimaryObjectiveEnum.OpenRunicDoors:
                    {
                        var targetId = new LevelObjectiveIdentifier(ObjectTypeEnum.ConsumableDoorClosed);
                        resultCnt = ((IDictionary<LevelObjectiveIdentifier, int>)condition)[targetId];
                        // Reuses the Prison pattern: 1 gives "Open 1 Prison" and 3 gives "Open 3
                        // Prisons".
                        primaryObjectiveText = string.Format(UiLevelTargetStringPatterns[LevelPrimaryObjectiveEnum.OpenRunicDoors], resultCnt, (resultCnt == 1 ? string.Empty : "s"));
                        break;
                    }
                case LevelPrimaryObjectiveEnum.Dropping:
                    {
                        var targetId = new LevelObjectiveIdentifier(ObjectTypeEnum.ConsumableObjective);
                        resultCnt = ((IDictionary<LevelObjectiveIdentifier, int>)condition)[targetId];
                        primaryObjectiveText = string.Format(UiLevelTargetStringPatterns[LevelPrimaryObjectiveEnum.Dropping], resultCnt, (resultCnt == 1 ? string.Empty : "s"));
                        break;
                    }
                case LevelPrimaryObjectiveEnum.KillEnemies:
                    {
                        // Enemies are counted by object group, not by a single object type.
                        var targetId = new LevelObjectiveIdentifier(ObjectGroupEnum.Enemy);
                        resultCnt = ((IDictionary<LevelObjectiveIdentifier, int>)condition)[targetId];
                        // A count of 1 gives "Kill 1 enemy" and 5 gives "Kill 5 enemies".
                        primaryObjectiveText = string.Format(UiLevelTargetStringPatterns[LevelPrimaryObjectiveEnum.KillEnemies], resultCnt, (resultCnt == 1 ? "y": "ies"));
                        break;
                    }
                case LevelPrimaryObjectiveEnum.FreeFromCapture:
                    {
                        var targetId = new LevelObjectiveIdentifier(ObjectTypeEnum.Capture);
                        resultCnt = ((IDictionary<LevelObjectiveIdentifier, int>)condition)[targetId];
                        // A count of 1 gives "Free 1 Captured villager"; any other count appends
                        // "s".
                        primaryObjectiveText = string.Format(UiLevelTargetStringPatterns[LevelPrimaryObjectiveEnum.FreeFromCapture], resultCnt, (resultCnt == 1 ? string.Empty : "s"));
                        break;
                    }
                case LevelPrimaryObjectiveEnum.Digging:
                    {
                        var targetId = new LevelObjectiveIdentifier(ObjectTypeEnum.Digging);
                        resultCnt = ((IDictionary<LevelObjectiveIdentifier, int>)condition)[targetId];
                        // A count of 2 gives "Dig through 2 rows of rock and dirt"; a count of 1
                        // drops the "s".
                        primaryObjectiveText = string.Format(UiLevelTargetStringPatterns[LevelPrimaryObjectiveEnum.Digging], resultCnt, (resultCnt == 1 ? string.Empty : "s"));
                        break;
                    }
                case LevelPrimaryObjectiveEnum.CollectMatchByTypeAndColor:
                    {
                        // Every entry of the condition is described here, not one looked-up key.
                        // The pieces are concatenated in the dictionary's enumeration order.
                        var targetId = (IDictionary<LevelObjectiveIdentifier, int>)condition;
                        foreach (var compoundTarget in targetId)
                        {
                            // Uses the Collect pattern, not the CollectMatchByTypeAndColor one.
                            // The count is formatted with the invariant culture and the key's
                            // Color by its string form. The third slot takes the Text of the
                            // InfoAttribute obtained from the key's BackgroundTexture. With a
                            // count of 3, the piece begins "  Collect 3 ".
                            primaryObjectiveText += string.Format(UiLevelTargetStringPatterns[LevelPrimaryObjectiveEnum.Collect], compoundTarget.Value.ToString(CultureInfo.InvariantCulture), compoundTarget.Key.Color, compoundTarget.Key.BackgroundTexture.GetAttribute<InfoAttribute>().Text);
                        }
                        break;
                    }
            }
            // The moves clause always comes last, as in "Save 4 Villagers in 20 moves".
            return primaryObjectiveText + movesLimitText;
        }
    }
}
