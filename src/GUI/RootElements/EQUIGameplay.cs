/*
 * Runs the in-game HUD for a puzzle level. PreInitAndSubscribe looks up the cell supervisor, level
 * gameplay info, objective pack and current hero, starts the location music, subscribes
 * UpdateScore to score changes, and resets the stars, the score fill and the damage indicator.
 * Each score event reveals stars as thresholds are passed and redraws the fill bar in three
 * weighted segments. The public Update methods write values as invariant-culture text.
 * UpdateMainRoleHealth(int) reads the hero assigned during PreInitAndSubscribe, so it depends on
 * that setup having run.
 */
using System.Globalization;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Audio;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GUI.RootElements
{
    public class EQUIGameplay : EQUIElement
    {
        public UIButton _BtnPause;
        public UILabel _LblContraint;
        public UILabel _LblEnemyDamage;
        public UILabel _LblEnemyHealth;
        public UILabel _LblEnemyLevel;
        public UILabel _LblHeroArmor;
        public UILabel _LblHeroLevel;
        public UILabel _LblLevelProgress;
        public UILabel _LblMainRoleDamage;
        public UILabel _LblMainRoleHealth;
        public UIProgressBar _PbHealthEnemy;
        public UIProgressBar _PbHealthHero;
        public UISprite _SpriteFillScore;
        public UISprite _SpriteLevelType;
        public UISprite _SpriteMainRoleDamage;
        public UISprite[] _SpriteStars;
        /// <summary>
        /// Number of stars already shown, from 0 to 3; it only rises, so each star sprite is
        /// activated at most once per level.
        /// </summary>
        private int _countStarsCurrent;
        private ICellSuperVisor _csv;        
        private IHeroInfo _hero;
        private ILevelGamePlayInfo<PuzzleGameObject, ActionAreaGameObject> _levelGamePlayInfo;
        private ILevelObjectivePack<PuzzleGameObject, ActionAreaGameObject> _objectivePack;

        /// <summary>
        /// P1, P2 and P3 are the fill amounts reached exactly at the one-, two- and three-star
        /// scores.
        /// </summary>
        private const float P1 = 0.267F;
        
        private const float P2 = 0.666F;

        private const float P3 = 1;
        
        /// <summary>
        /// Handles ScoreChanged; the cast throws if SomeObject is not an IScorerAggregator.
        /// </summary>
        private void UpdateScore(object sender, EventArgsGeneric<object> e)
        {
            var scorerAggregator = (Interfaces.IScorerAggregator) e.SomeObject;
            int score = scorerAggregator.TotalScoreCount;
            
            var scoreForStars = _levelGamePlayInfo.ScoreRequiredForStars;

            // The three checks are independent, so one event that jumps past several thresholds
            // lights every star it passed in the same call.
            if (score >= scoreForStars.Score1Star && _countStarsCurrent < 1)
            {
                NGUITools.SetActive(_SpriteStars[0].gameObject, true);
                _countStarsCurrent = 1;
            }
            if (score >= scoreForStars.Score2Stars && _countStarsCurrent < 2)
            {
                NGUITools.SetActive(_SpriteStars[1].gameObject, true);
                _countStarsCurrent = 2;
            }
            if (score >= scoreForStars.Score3Stars && _countStarsCurrent < 3)
            {
                NGUITools.SetActive(_SpriteStars[2].gameObject, true);
                _countStarsCurrent = 3;
            }

            // Each segment is clamped to 0..1 and weighted by its share of the bar. Example with
            // thresholds 100/200/400 and score 150: 0.267*1 + 0.399*(50/100) + 0.334*0 = 0.4665.
            _SpriteFillScore.fillAmount = P1 * Mathf.Min(1f, (float) score/scoreForStars.Score1Star) +
                                                 (P2 - P1) * Mathf.Min(1f,
                                                     Mathf.Max(0f, (float) score - scoreForStars.Score1Star)/
                                                     (scoreForStars.Score2Stars - scoreForStars.Score1Star)      )+
                                                (P3 - P2) * Mathf.Min(1f,
                                                     Mathf.Max(0f, (float) score - scoreForStars.Score2Stars)/
                                                     (scoreForStars.Score3Stars - scoreForStars.Score2Stars)     );
            
        }

        public void UpdateEnemyLevel(int value)
        {
            _LblEnemyLevel.text = value.ToString(CultureInfo.InvariantCulture);
        }

        public void UpdateEnemyDamage(int value)
        {
            _LblEnemyDamage.text = value.ToString(CultureInfo.InvariantCulture);
        }

        public void UpdateLevelProgressText(int valueCurrent, int valueAim)
        {
            _LblLevelProgress.text = valueCurrent.ToString(CultureInfo.InvariantCulture) + "/" + valueAim.ToString(CultureInfo.InvariantCulture);
        }        
        
        /// <summary>
        /// Rejects a zero max before touching any widget; the label and bar are optional and
        /// skipped when unassigned. A value of 30 with max 120 sets the bar to 0.25.
        /// </summary>
        public void UpdateEnemyHealth(int value, int max)
        {
            if (max == 0)
            {
                throw new UnityException("Max value can't be zero");
            }

            if (_LblEnemyHealth != null)
                _LblEnemyHealth.text = value.ToString(CultureInfo.InvariantCulture);

            if (_PbHealthEnemy != null)
                _PbHealthEnemy.value = (float)value / max;
        }

        /// <summary>
        /// The bar is scaled by the hero's full health, so the hero must already be set.
        /// </summary>
        public void UpdateMainRoleHealth(int value)
        {
            if (_LblMainRoleHealth != null)
                _LblMainRoleHealth.text = value.ToString(CultureInfo.InvariantCulture);

            if (_PbHealthHero != null)
                _PbHealthHero.value = (float) value/ _hero.FullStats.Health;
        }

        /// <summary>
        /// Text-only overload: changes the label and leaves the health bar where it was.
        /// </summary>
        public void UpdateMainRoleHealth(string value)
        {
            if (_LblMainRoleHealth != null)
                _LblMainRoleHealth.text = value;
        }

        public void UpdateRestrictParameter(int value)
        {
            if (_LblContraint != null)
                _LblContraint.text = value.ToString(CultureInfo.InvariantCulture);
        }

        public void UpdateMainRoleDamage(int damage)
        {
            _LblMainRoleDamage.text = damage.ToString(CultureInfo.InvariantCulture);
            // The "Damage_Hero" clip plays only when the label carries an Animation component;
            // otherwise only the text changes.
            var anim = _LblMainRoleDamage.GetComponent<UnityEngine.Animation>();
            if (anim != null)
                anim.Play("Damage_Hero");
        }

        /// <summary>
        /// Label and sprite are toggled together; both start hidden after PreInitAndSubscribe.
        /// </summary>
        public void SetMainRoleDamageVisibleState(bool state)
        {
            NGUITools.SetActive(_LblMainRoleDamage.gameObject, state);
            NGUITools.SetActive(_SpriteMainRoleDamage.gameObject, state);
        }
        public void UpdateMainRoleLevel(int value)
        {
            _LblHeroLevel.text = value.ToString(CultureInfo.InvariantCulture);
        }

        public void UpdateMainRoleArmor(int value)
        {
            _LblHeroArmor.text = value.ToString(CultureInfo.InvariantCulture);
        }


        protected override void InitUIHandlers()
        {
            // Clicks are looked up by the button's GameObject name, so the pause button's name
            // must match this key.
            _ClickActions.Add(_BtnPause.name, ShowPopupPause);
        }        

        private void ShowPopupPause()
        {
            // The gameplay element fetched from UIManager is passed as the second argument when
            // the pause popup is created.
            UIManager.Instance.CreateNewUIElement<PopupPause>(UIElementTypeEnum.PopupPause, UIManager.Instance.GetUiElement<EQUIGameplay>());
        }

        protected override void PreInitAndSubscribe()
        {
            // Base setup runs first, then the shared game state is fetched.
            base.PreInitAndSubscribe();
            _csv = CellSuperVisor.Instance;

            _levelGamePlayInfo = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.LevelGamePlayInfo;
            _objectivePack = _levelGamePlayInfo.ObjectivesPack;
            _hero = RepositoryHeroes.Instance.CurrentHero;

            // The level info and hero are fetched before this check, but the supervisor is the
            // only one checked; without it nothing could subscribe to score changes.
            if (_csv == null)
            {
                throw new UnityException("CSV was null when we try access it => AppDelegate OnSceneLoaded callback had been loaded lately. May be  you forget disable EQUIGameplay on Gamescene?" + GetType());
            }

            SoundManager.Instance.PlayLocationTheme(GameData.LocationType);
           
            _csv.ScoreChanged += UpdateScore;

            // Every star is hidden and the fill is zeroed so the HUD starts empty whatever state
            // the scene was saved in.
            foreach (var sprite in _SpriteStars)
            {
                NGUITools.SetActive(sprite.gameObject,false);
            }
            _SpriteFillScore.fillAmount = 0;
            
            // The hero damage readout stays hidden until something calls
            // SetMainRoleDamageVisibleState(true).
            SetMainRoleDamageVisibleState(false);
        }
        
        protected override void FillUIElementsInfo()
        {
            // Uses the objective pack assigned in PreInitAndSubscribe to choose the sprite for the
            // level's primary objective type.
            _SpriteLevelType.spriteName = UiConstants.GetUiLevelTypeSprites(_objectivePack.PrimaryObjective.PrimaryObjectiveType);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
