/*
 * Drives a level-up popup that pauses gameplay and shows the hero's old stats, per-level gains,
 * new level and experience. PreInitAndSubscribe pauses play and collects the three stat
 * Animations, and InitParams and FillUIElementsInfo fill the labels from options that are read
 * once from the level process service and cached. StartSoundAndAnimations hides the close button
 * and blocks input, waits three seconds, then starts the staggered stat animations and the bar
 * fill at the same time. When the bar finishes, input returns and a tutorial popup may appear.
 * Close resumes play only when the parent is the gameplay screen.
 */
namespace Assets.Scripts.GUI.Popups
{
	#region Using Directives

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;

	using UnityEngine;

	using Assets.Scripts.AppEngine.Infrascructure.Balance;
	using Assets.Scripts.AppEngine.Infrascructure.Balance.Base.Interfaces;
	using Assets.Scripts.Audio;
	using Assets.Scripts.Extensions;
	using Assets.Scripts.GUI.Map;
	using Assets.Scripts.Game.Managers;
	using Assets.Scripts.Interfaces;
	using Assets.Scripts.AppEngine;
	using Assets.Scripts.AppEngine.Helpers;
	using Assets.Scripts.GameObjects;
	using Assets.Scripts.GameObjects.BaseGameObjects;
	using Assets.Scripts.Animation.PlayerObjects;
	using Assets.Scripts.GUI.Engine;
	using Assets.Scripts.Shared;

	#endregion

	public class PopupLevelUp : PopupBaseHasMannequin
	{
		#region Const And Readonly

		/// <summary>
		/// Child object names that GetComponentByTypeAndName uses to find each stat's Animation.
		/// </summary>
		private const string StrStatsComponentHealthName = "hp";
		private const string StrStatsComponentArmorName = "armor";
		private const string StrStatsComponentDamageName = "damage";
		/// <summary>
		/// Clip name looked up on each of the three stat Animations, so every one of them must
		/// contain a clip with this name.
		/// </summary>
		private const string StrStatsIncAnimationName = "Statistics_Health";

		#endregion

		#region Fields

		public UIButton _BtnResume;
		public UIButton _BtnShop;
		public UILabel _LblDiffArmor;
		public UILabel _LblDiffDamage;
		public UILabel _LblDiffHealth;
		public UILabel _LblHeroArmor;
		public UILabel _LblHeroDamage;
		public UILabel _LblHeroExpCurrent;
		public UILabel _LblHeroHealth;
		public UILabel _LblHeroLevel;
		public UILabel _LblHeroName;
		public UILabel _LblHeroRole;
		public UIProgressBar _PbHeroExp;
		public AudioClip _SoundStats;
		public AudioClip _SoundXpProgressBarIteration;

		private IGameBalanceDataService _gameBalanceDataService;
		/// <summary>
		/// Filled in health, armor, damage order, which is also the order CoroutineStats plays
		/// them.
		/// </summary>
		private List<Animation> _statsAnimations;
		private PopupLevelUpOptions _popupLevelUpOptions;
		#endregion

		#region Ctor

		private PopupLevelUp()
		{
			// Sets the mannequin view area before any base-class setup runs.
			_MannequinViewArea = MannequinViewArea.PopupLevelUp;
		}

		#endregion

		#region Properties

		protected PopupLevelUpOptions PopupLevelUpOptions
		{
			get
			{
				// Resolved on first access and then reused, so later changes to the service's
				// active options are not picked up.
				if (_popupLevelUpOptions == null)
				{
					_popupLevelUpOptions = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess.ActivePopupLevelUpOnOptions;
				}

				return _popupLevelUpOptions;
			}
		}

		#endregion

		#region Methods

		#region Virtual

		protected override void PreInitAndSubscribe()
		{
			base.PreInitAndSubscribe();

			_statsAnimations = new List<Animation>();
			// Starts the bar empty so the fill coroutine animates it up from zero.
			_PbHeroExp.value = 0f;

			Animation animationHp = gameObject.GetComponentByTypeAndName<Animation>(StrStatsComponentHealthName);
			Animation animationArmor = gameObject.GetComponentByTypeAndName<Animation>(StrStatsComponentArmorName);
			Animation animationDamage = gameObject.GetComponentByTypeAndName<Animation>(StrStatsComponentDamageName);

			_statsAnimations.Add(animationHp);
			_statsAnimations.Add(animationArmor);
			_statsAnimations.Add(animationDamage);

			_gameBalanceDataService = GameBalanceManager.Instance;

			// Gameplay stays paused until Close, which unpauses only for a gameplay parent.
			GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Pause(true);
		}

		protected override void FillUIElementsInfo()
		{
			base.FillUIElementsInfo();

			_LblHeroName.text = PopupLevelUpOptions.HeroName;
			_LblHeroRole.text = PopupLevelUpOptions.HeroRole.GetAttribute<InfoAttribute>().Text;
		}

		protected override void InitUIHandlers()
		{
			base.InitUIHandlers();

			// Handlers are keyed by the buttons' object names.
			_ClickActions.Add(_BtnResume.name, ResumeToGame);
			_ClickActions.Add(_BtnShop.name, ShowGearPopup);
		}

		private void ShowGearPopup()
		{
			// The gear shop opens as a child of this popup, and its inventory tab is selected only
			// if creation returned a popup.
			PopupGear popup = UIManager.Instance.CreateNewUIElement<PopupGear>(UIElementTypeEnum.PopupGearShop, this);

			if (popup != null)
			{
				popup.PickTabInventory();
			}
		}

		private void ResumeToGame()
		{
			Close();
		}

		protected override IEnumerator StartSoundAndAnimations()
		{
			// The close button is hidden and input is blocked until the experience bar finishes.
			NGUITools.SetActive(_BtnClose.gameObject, false);

			DisableInput();

			// The base coroutine runs alongside this one and is not awaited.
			StartCoroutine(base.StartSoundAndAnimations());

			SoundManager.Instance.FadeOutBackingTrack(0.5f);

			SoundManager.Instance.PlaySoundOneShot(_SoundStats);

			yield return new WaitForSeconds(3f);

			// Not awaited, so the stat animations play while the bar fills.
			StartCoroutine(CoroutineStats());

			yield return StartCoroutine(CoroutineProgressBar());

			NGUITools.SetActive(_BtnClose.gameObject, true);
			EnableInput();

			// The check also records that the tutorial has been seen, so it is shown only once.
			if (HelperFirstTimeGameAction.CheckLevelUpFirstTimeAndSet())
			{
				UIManager.Instance.CreateNewUIElement<PopupEmpty>(UIElementTypeEnum.TutorialLevelUp, this);
			}
		}

		protected override void TurnOnActivePlayer(
			IObjectStorage<PuzzleGameObject> objectStorage,
			PlayerRoleEnum playerRole,
			MannequinViewArea viewArea)
		{
			base.TurnOnActivePlayer(objectStorage, playerRole, viewArea);

			ActionAreaGameObject animatedPlayerObject = objectStorage.GetAnimatedPlayerObject(playerRole, true);

			// Dresses the mannequin in the equipment listed in the options.
			animatedPlayerObject.SetTestEquipmentIdentifiers(PopupLevelUpOptions.EquipmentIdentifiers);
		}

		#endregion

		#region Routines

		private IEnumerator CoroutineProgressBar()
		{
			// The step is 5% of the new experience, giving about 21 frames. For example, 400 exp
			// gives steps of 20 at 0, 20, through 400. Zero exp would make the step zero, so it is
			// forced to 1 and the loop then runs once.
			float delta = PopupLevelUpOptions.NewHeroExp * 0.05f;
			int newLevelTopExpMargin = _gameBalanceDataService.GetExpCountToNextLevel(PopupLevelUpOptions.NewHeroLevel);

			if (delta <= 0f)
			{
				delta = 1f;
			}

			for (float i = 0f; i <= PopupLevelUpOptions.NewHeroExp; i += delta)
			{
				ShowHeroExp(Convert.ToInt32(i), newLevelTopExpMargin);

				// Float division, so the bar shows the share of the next-level requirement.
				if (newLevelTopExpMargin != 0)
				{
					_PbHeroExp.value = i / newLevelTopExpMargin;
				}

				SoundManager.Instance.PlaySoundOneShot(_SoundXpProgressBarIteration);

				yield return null;
			}

			// Float stepping may stop short of NewHeroExp, so the exact final value is written
			// here.
			ShowHeroExp(PopupLevelUpOptions.NewHeroExp, newLevelTopExpMargin);
		}

		/// <summary>
		/// The experience over the next level's requirement; a zero requirement shows the
		/// experience without a total.
		/// </summary>
		private void ShowHeroExp(int exp, int topExpMargin)
		{
			if (topExpMargin != 0)
			{
				_LblHeroExpCurrent.text = string.Format(
					"{0}/{1}",
					exp.ToCommaString(),
					topExpMargin.ToCommaString());
			}
			else
			{
				_LblHeroExpCurrent.text = exp.ToCommaString();
			}
		}

		private IEnumerator CoroutineStats()
		{
			foreach (Animation statsAnimation in _statsAnimations)
			{
				// Each stat waits 0.3 s before it starts, so they begin at 0.3, 0.6 and 0.9 s.
				yield return new WaitForSeconds(0.3f);

				SoundManager.Instance.PlaySoundOneShot(_SoundStats);

				// Slows the clip to 0.3 of normal speed.
				statsAnimation[StrStatsIncAnimationName].speed = 0.3f;
				statsAnimation.Play(StrStatsIncAnimationName);
			}
		}

		#endregion

		#region Public

		public void InitParams(PopupLevelUpOptions popupLevelUpOptions)
		{
			// Old stat values are formatted with the invariant culture.
			_LblHeroDamage.text = PopupLevelUpOptions.OldDamage.ToString(CultureInfo.InvariantCulture);
			_LblHeroArmor.text = PopupLevelUpOptions.OldArmor.ToString(CultureInfo.InvariantCulture);
			_LblHeroHealth.text = PopupLevelUpOptions.OldHealth.ToString(CultureInfo.InvariantCulture);

			// Gains come from the old level, meaning the increase earned by leaving it.
			StructGamePowerStats statsDifference = _gameBalanceDataService.GetLevelIncStatsByRoleAndLevel(
				PopupLevelUpOptions.HeroRole,
				PopupLevelUpOptions.OldHeroLevel);

			_LblDiffHealth.text = "+" + statsDifference.Health;
			_LblDiffArmor.text = "+" + statsDifference.Armor;
			_LblDiffDamage.text = "+" + statsDifference.Damage;

			_LblHeroLevel.text = PopupLevelUpOptions.NewHeroLevel.ToString(CultureInfo.InvariantCulture);

			ShowHeroExp(PopupLevelUpOptions.NewHeroExp, _gameBalanceDataService.GetExpCountToNextLevel(PopupLevelUpOptions.NewHeroLevel));
		}

		#endregion

		#region Event Handling

		public override void Close()
		{
			base.Close();

			// Resumes the paused gameplay only when this popup was opened from the gameplay
			// screen.
			if (Parent.ObjectType == UIElementTypeEnum.GamePlay)
			{
				GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Pause(false);
			}
			else if (Parent.ObjectType == UIElementTypeEnum.PopupWin)
			{
			}
		}

		#endregion

		#endregion
	}
}
