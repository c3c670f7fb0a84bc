/*
 * Acts as the single access point for game balance data. It owns three server-synchronised
 * repositories: hero power stats per role and level, XP thresholds per level, and named
 * coefficients. It runs their synchronisation as a group and forwards lookups to them.
 * InitInstance must run before Instance is read. Hero XP gains go through
 * IncHeroExpAndCheckLevelUp, which reads the current hero from RepositoryHeroes, snapshots its
 * data before and after the gain, and may open the level-up popup.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.Balance.Base.Interfaces;
using Assets.Scripts.AppEngine.Infrascructure.Balance.RefTypesImpl;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.Shared;
using System.Collections.Generic;
using Assets.Scripts.AppEngine.Infrascructure.Balance.ConstAndHelpers;

namespace Assets.Scripts.AppEngine.Infrascructure.Balance
{
    public class GameBalanceManager : IGameBalanceDataService
    {
        #region Constructors

        /// <summary>
        /// Private, so instances come only from InitInstance. The two interface-typed repositories
        /// are cast back to the base class so they can share one list with the coefficients
        /// repository. The casts succeed because the concrete objects created just above derive
        /// from BaseRepositoryServerSynced&lt;BaseInfrastractureEntity&gt;.
        /// </summary>
        private GameBalanceManager()
        {
            _listBalanceSync = new List<BaseRepositoryServerSynced<BaseInfrastractureEntity>>();

            _balanceRepoHeroPowerStats = new BalanceHeroLevelAndPowerStats();
            _balanceRepoHeroLevelAndXP = new BalanceRepoHeroLevelAndXP();
            _balanceRepoCoefficients = new BalanceRepoCoefficients();

            _listBalanceSync.Add((BaseRepositoryServerSynced<BaseInfrastractureEntity>)_balanceRepoHeroPowerStats);
            _listBalanceSync.Add((BaseRepositoryServerSynced<BaseInfrastractureEntity>)_balanceRepoHeroLevelAndXP);
            _listBalanceSync.Add(_balanceRepoCoefficients);

        }

        #endregion

        #region Members

        private static GameBalanceManager _instance;
        private readonly IBalanceRepoHeroLevelAndXP _balanceRepoHeroLevelAndXP;
        private readonly IBalanceRepoHeroPowerStats _balanceRepoHeroPowerStats;
        private readonly BalanceRepoCoefficients _balanceRepoCoefficients;

        /// <summary>
        /// Every repository in this list receives the group calls below. A new balance repository
        /// must be added here to be synchronised with the rest.
        /// </summary>
        private readonly List<BaseRepositoryServerSynced<BaseInfrastractureEntity>> _listBalanceSync;

        #endregion

        #region IGameBalanceDataService Members

        /// <summary>
        /// Throws UnityException until InitInstance has been called. EntityHero.Level and
        /// DefaultPowerStats read through this property, so a hero cannot report its level or stats
        /// before then.
        /// </summary>
        public static IGameBalanceDataService Instance
        {
            get
            {
                if (_instance == null)
                {
                    throw new UnityEngine.UnityException("Need first init instance by InitInstance method ");
                }

                return _instance;
            }
        }

        /// <summary>
        /// Each call builds a fresh manager and replaces the previous one, dropping any tables it
        /// had loaded.
        /// </summary>
        public static GameBalanceManager InitInstance()
        {
            _instance = new GameBalanceManager();
            return _instance;
        }

        /// <summary>
        /// Repositories are visited in list order: hero power stats, XP table, then coefficients.
        /// </summary>
        public void MakeAllCheckRequestToServer()
        {
            foreach (BaseRepositoryServerSynced<BaseInfrastractureEntity> baseRepositoryServerSynced in _listBalanceSync)
            {
                baseRepositoryServerSynced.Synchronizer.MakeCheckRequestToServer();
            }
        }

        public void LoadAllFromClient()
        {
            foreach (BaseRepositoryServerSynced<BaseInfrastractureEntity> baseRepositoryServerSynced in _listBalanceSync)
            {
                baseRepositoryServerSynced.Synchronizer.LoadFromClient();
            }
        }


        /// <summary>
        /// Convenience overload that starts from a new, empty options object.
        /// </summary>
        public bool IncHeroExpAndCheckLevelUp(Int32 incExp, Boolean noLevelUpPopup)
        {
            var popupLevelUpOptions = new PopupLevelUpOptions();
            return IncHeroExpAndCheckLevelUp(incExp , noLevelUpPopup , popupLevelUpOptions);

        }

        /// <summary>
        /// Must run before IncreaseExp so the Old fields hold values from before the gain. Armour,
        /// damage and health come from FullStats, which depends on the level derived from XP.
        /// </summary>
        private void FilInOldHeroData(PopupLevelUpOptions popupLevelUpOptions)
        {
            IHeroInfo currentHero = RepositoryHeroes.Instance.CurrentHero;
            popupLevelUpOptions.HeroName = currentHero.Name;
            popupLevelUpOptions.HeroRole = currentHero.Role;
            popupLevelUpOptions.EquipmentIdentifiers = currentHero.GearSet.ToEquipmentIdentifierStructCollection();
            popupLevelUpOptions.OldArmor = currentHero.FullStats.Armor;
            popupLevelUpOptions.OldDamage = currentHero.FullStats.Damage;
            popupLevelUpOptions.OldHealth = currentHero.FullStats.Health;
            popupLevelUpOptions.OldHeroExp = currentHero.Xp;
            popupLevelUpOptions.OldHeroLevel = currentHero.Level;


        }

        /// <summary>
        /// Runs after IncreaseExp. Because the hero's Level is recomputed from XP on every read,
        /// these values already reflect any new level's base stats.
        /// </summary>
        private void FilInNewHeroData(PopupLevelUpOptions popupLevelUpOptions)
        {
            IHeroInfo currentHero = RepositoryHeroes.Instance.CurrentHero;
            popupLevelUpOptions.NewArmor = currentHero.FullStats.Armor;
            popupLevelUpOptions.NewDamage = currentHero.FullStats.Damage;
            popupLevelUpOptions.NewHealth = currentHero.FullStats.Health;
            popupLevelUpOptions.NewHeroExp = currentHero.Xp;
            popupLevelUpOptions.NewHeroLevel = currentHero.Level;




        }

        public bool IncHeroExpAndCheckLevelUp(Int32 incExp , Boolean noLevelUpPopup, PopupLevelUpOptions popupLevelUpOptions)
        {
            // The level-up test uses the XP and level from before the gain. It compares only
            // against the next level's threshold, so a gain that crosses several levels still
            // yields a single true.
            Boolean isLevelUp = _balanceRepoHeroLevelAndXP.CheckIsLevelUp(incExp, RepositoryHeroes.Instance.CurrentHero.Xp,
                RepositoryHeroes.Instance.CurrentHero.Level);

            FilInOldHeroData(popupLevelUpOptions);


            // The gain must happen between the two snapshots. Otherwise Old and New would be
            // identical.
            RepositoryHeroes.Instance.CurrentHero.IncreaseExp(incExp);

            FilInNewHeroData(popupLevelUpOptions);

            // The popup appears only when a level was gained and the caller did not suppress it.
            // The return value and the filled options object are the same either way, so callers
            // that suppress the popup can still use both.
            if (!noLevelUpPopup && isLevelUp)
            {
                ShowPopup(popupLevelUpOptions);

            }


            return isLevelUp;
        }

        private void ShowPopup(PopupLevelUpOptions popupLevelUpOptions)
        {
            

            // The options are handed to the gameplay level service first. Then a new PopupLevelUp
            // is created and initialised with the same object.
            GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess.ActivePopupLevelUpOnOptions = popupLevelUpOptions;

            PopupLevelUp popupLevelUp = UIManager.Instance.CreateNewUIElement<PopupLevelUp>(UIElementTypeEnum.PopupLevelUp,
                null);

            popupLevelUp.InitParams(popupLevelUpOptions);
        }

        /// <summary>
        /// Returns the total XP at which the next level starts, or 0 when the current level is the
        /// top of the table.
        /// </summary>
        public Int32 GetExpCountToNextLevel(Int32 numberLevelCurrent)
        {
            return _balanceRepoHeroLevelAndXP.GetXpToNextLevel(numberLevelCurrent);
        }

        public Int32 GetHeroLevelByXp(Int32 countXp)
        {
            return _balanceRepoHeroLevelAndXP.GetCurrentLevelByXp(countXp);
        }

        /// <summary>
        /// Throws UnityException when the requested coefficient type was never loaded.
        /// </summary>
        public float GetCoefficientValueByType(BalanceCoeffTypeEnum type)
        {
            return _balanceRepoCoefficients.GetCoeffValueByType(type);
        }

        /// <summary>
        /// The repository takes the role first, so the arguments are swapped here.
        /// </summary>
        public StructGamePowerStats GetHeroDefaultStats(Int32 lvl, PlayerRoleEnum role)
        {
            return _balanceRepoHeroPowerStats.GetStatsByRoleAndLevel(role, lvl);
        }

        /// <summary>
        /// Returns the stats of level numberHeroLevel + 1 minus those of numberHeroLevel. When
        /// either level is missing, it returns a new default value instead.
        /// </summary>
        public StructGamePowerStats GetLevelIncStatsByRoleAndLevel(PlayerRoleEnum role, Int32 numberHeroLevel)
        {
            return _balanceRepoHeroPowerStats.GetIncLevelStatsByRole(role, numberHeroLevel);
        }

        #endregion
    }
}
