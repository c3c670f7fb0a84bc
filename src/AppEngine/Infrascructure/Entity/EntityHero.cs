/*
 * Hero entity that stores XP, role, name and a gear set and derives everything else from them.
 * Level is recomputed from XP through GameBalanceManager on every read. Base stats come from the
 * balance table for that level and role, so GameBalanceManager must be initialised and loaded
 * first. Full stats add gear stats to base stats, and the saved JSON holds only XP, role, name and
 * gear.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.AppEngine.Infrascructure.Balance;
using Assets.Scripts.AppEngine.Infrascructure.Balance.RefTypesImpl;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Shared;
using System.Linq;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    public class EntityHero : BaseInfrastractureEntity, IHeroInfo
    {
        #region Constructors

        /// <summary>
        /// The hero's gear repository is built here from the hero itself, the mediator and the
        /// player gear repository passed in.
        /// </summary>
        public EntityHero(IManagementMediator mediator , RepositoryGearPlayer gearGearPlayerShared)
        {
            _repositoryGearGearPlayerShared = gearGearPlayerShared;
            _mediator = mediator;
            _gearSet = new RepositoryGearHero(this, _mediator , _repositoryGearGearPlayerShared);
        }

        #endregion

        #region Members

        private readonly RepositoryGearHero _gearSet;
        private readonly IManagementMediator _mediator;
        private readonly RepositoryGearPlayer _repositoryGearGearPlayerShared;
        private String _name;
        private PlayerRoleEnum _role;

        /// <summary>
        /// The only progress state the hero keeps; level and stats are derived from it.
        /// </summary>
        private Int32 _xp;

        public const String EQJSONStringExpierence = "xp";
        public const String EQJSONStringLevel = "lvl";
        public const String EQJSONStringStats = "stats";
        public const String EQJSONStringRole = "role";
        public const String EQJSONStringPlayerName = "name";
        public const String EQJSONStringGear = "gear";

        #endregion

        #region IEntityHero Members

        public IGearSet GearSet
        {
            get { return _gearSet; }
        }

        #endregion

        #region Overrides of Object

        public override String ToString()
        {
            return String.Format("name: {0},role:{1},exp{2}", _name, _role, _xp);
        }

        #endregion

        #region Overrides of GetMediator

        public IManagementMediator Mediator
        {
            get { return _mediator; }
        }

        #endregion

        #region Overrides of GetDefaultPowerStats

        public StructGamePowerStats DefaultPowerStats
        {
            get { return GameBalanceManager.Instance.GetHeroDefaultStats( Level, _role); }
        }

        #endregion

        public Int32 Xp
        {
            get { return _xp; }
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Int32 Level
        {
            // Nothing is cached, so changing _xp changes Level at once. IncHeroExpAndCheckLevelUp
            // relies on this when it reads stats after IncreaseExp.
            get { return  GameBalanceManager.Instance.GetHeroLevelByXp(_xp); }
        }

        public StructGamePowerStats FullStats
        {
            // Recomputed on every read from the current gear and the level-derived base stats.
            get { return _gearSet.GetAllItemsPowerStats() + DefaultPowerStats; }
        }

        public PlayerRoleEnum Role
        {
            get { return _role; }
            set { _role = value; }
        }

        public Single LevelAverage
        {
            // The cast to Single comes before the division, so the division is not integer
            // division. The hero's level counts as one entry beside each gear item. For example,
            // level 4 with two items whose GetLevelTotal is 8 gives (4 + 8) / 3 = 4.0.
            get { return (Single)(Level + GearSet.GetLevelTotal()) / (GearSet.AsEnumebable().Count() + 1); }
        }

        #region Implementation of IEntity

        /// <summary>
        /// Raises XP to the next level's threshold and never lowers it. At the top level the
        /// threshold is 0, so XP stays unchanged.
        /// </summary>
        public void MakeLevelUp()
        {
            _xp = Math.Max(_xp, GameBalanceManager.Instance.GetExpCountToNextLevel(Level));
        }

        /// <summary>
        /// Only adds the points. Level-up checks and the popup live in
        /// GameBalanceManager.IncHeroExpAndCheckLevelUp, which calls this method.
        /// </summary>
        public void IncreaseExp(Int32 pointCountExp)
        {
            _xp += pointCountExp;
        }

        public void SetExp(Int32 pointCountExp)
        {
            _xp = pointCountExp;
        }

        #endregion

        #region Implementation of IJsonConvertible

        /// <summary>
        /// Level and stats are not saved, because they are derived again from XP and gear after
        /// loading.
        /// </summary>
        public override JSONObject ConvertToJSON()
        {
            var expObj = new JSONObject(JSONObject.Type.OBJECT);

            expObj.AddField(EQJSONStringExpierence, _xp);
            expObj.AddField(EQJSONStringRole, _role.ToString());
            expObj.AddField(EQJSONStringPlayerName, _name);
            expObj.AddField(EQJSONStringGear, _gearSet.ConvertToJSON());
            return expObj;
        }

        public override void UpdateFromJSON(JSONObject obj)
        {
            base.UpdateFromJSON(obj);

            Dictionary<String, String> dictClient = obj.ToDictionary();

            // A null dictionary returns without changing any field. The name is read from the JSON
            // node rather than the dictionary, and the gear restore is delegated to the gear set.
            if (dictClient == null)
            {
                return;
            }
            _xp = Int32.Parse(dictClient[EQJSONStringExpierence]);
            _role = (PlayerRoleEnum)Enum.Parse(typeof(PlayerRoleEnum), dictClient[EQJSONStringRole]);
            _name = obj[EQJSONStringPlayerName].str;
            _gearSet.UpdateFromJSON(obj[EQJSONStringGear]);
        }

        #endregion
    }
}
