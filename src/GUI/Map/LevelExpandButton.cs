/*
 * Represents a group of five consecutive levels on the map: a main button showing the level range
 * and the group's earned stars, plus the LevelButton children that register themselves through
 * AddLevelButton. Awake takes the group's first level from the object name and registers the group
 * with UIMapLevelManager. Once five buttons have registered, the group is open exactly when some
 * child is open, and child Changed events keep the openness and the star total current. When an
 * Animation is attached, IsSelected and IsVisible play the expand and off clips forward or in
 * reverse.
 */
namespace Assets.Scripts.GUI.Map
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Assets.Scripts.Shared;
    using UnityEngine;

    public class LevelExpandButton : MonoBehaviour
    {
        private const string SelectLevelExpandAnim = "SelectLevelExpandAnim";
        private const string SelectLevelOffAnim = "SelectLevelOffAnim";

        private Animation _animation;

        private AnimationState _animSelectLevelOffAnim;

        private AnimationState _animSelectLevelExpandAnim;

        public LevelNumber FirstLevelNumber { get; private set; }

        public float AnimatorTimeToBeEnabled = 0.1f;

        /// <summary>
        /// Keyed by LevelIndex so iteration runs in level order; Add throws on a duplicate index.
        /// </summary>
        public readonly SortedDictionary<int, LevelButton> LevelButtons = new SortedDictionary<int, LevelButton>();

        private bool _isSelected;

        public LocationTypeEnum LevelLocation;

        /// <summary>
        /// Name of the clip last started through PlayAnimation; null until the first one.
        /// </summary>
        private string _lastAnimation;

        public bool AnimationIsInProcess
        {
            get
            {
                // Reports busy even before any clip has played, because _lastAnimation is still
                // empty then; after that, busy while the last clip plays or while either tracked
                // state is enabled.
                return string.IsNullOrEmpty(this._lastAnimation) || (_animation != null && _animation.IsPlaying(_lastAnimation)) || _animSelectLevelExpandAnim.enabled || _animSelectLevelOffAnim.enabled;
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                if (this._isSelected == value)
                {
                    return;
                }

                this._isSelected = value;
                this.ApplyIsSelectedToLevelButtons();
                if (_animation != null)
                {
                    if (this._animSelectLevelExpandAnim != null)
                    {
                        // Selecting plays the expand clip forward from its start; deselecting sets
                        // a negative speed and starts at the clip's end, so the same clip runs
                        // backwards.
                        if (this.IsSelected)
                        {
                            this._animSelectLevelExpandAnim.speed = 1f;
                            this._animSelectLevelExpandAnim.time = 0f;
                        }
                        else
                        {
                            this._animSelectLevelExpandAnim.speed = -1f;
                            this._animSelectLevelExpandAnim.time = this._animSelectLevelExpandAnim.length;
                        }                        
                    }

                    this.PlayAnimation(SelectLevelExpandAnim);
                }
            }
        }

        private void PlayAnimation(string animation)
        {
            this._lastAnimation = animation;
            this._animation.Play(animation);
        }

        private void ApplyIsSelectedToLevelButtons()
        {
        }

        private bool _isOpened = true;

        public bool IsOpened
        {
            get { return this._isOpened; }
            internal set
            {
                if (this._isOpened == value)
                {
                    return;
                }

                this._isOpened = value;
                this.ApplyIsOpened();
                if (_animation != null)
                {
                }
            }
        }

        private bool _isVisible = true;

        public bool IsVisible
        {
            get { return this._isVisible; }
            internal set
            {
                if (this._isVisible == value)
                {
                    return;
                }

                this._isVisible = value;
                if (_animation != null)
                {
                    if (this._animSelectLevelOffAnim != null)
                    {
                        // The opposite of selection: hiding runs the off clip forward, and showing
                        // plays it backwards from its end.
                        if (_isVisible)
                        {                            
                            this._animSelectLevelOffAnim.speed = -1f;
                            this._animSelectLevelOffAnim.time = this._animSelectLevelOffAnim.length;
                        }
                        else
                        {                            
                            this._animSelectLevelOffAnim.speed = 1f;
                            this._animSelectLevelOffAnim.time = 0f;
                        }
                    }

                    this.PlayAnimation(SelectLevelOffAnim);
                }
            }
        }

        public GameObject GameObject { get; private set; }

        public GameObject MainLevelButton { get; private set; }

        public UISprite MainLevelButtonSprite { get; private set; }

        public GameObject MainLevelButtonStar { get; private set; }

        public UILabel MainLevelButtonLabel { get; private set; }

        public UILabel StarsCountLabel { get; private set; }

        private void ApplyIsOpened()
        {
            if (this.MainLevelButtonSprite != null)
            {
                // Each part is null-checked because Init only logs lookup failures, which can
                // leave later fields unset.
                this.MainLevelButtonSprite.spriteName = this.IsOpened ? "levelIcon" : "levelIconLocked";
            }

            if (this.MainLevelButtonStar != null)
            {
                this.MainLevelButtonStar.SetActive(this.IsOpened);
            }

            if (this.MainLevelButtonLabel != null)
            {
                this.MainLevelButtonLabel.gameObject.SetActive(this.IsOpened);
            }

            this.UpdateStarsCount();
        }

        private void ApplyCurrentState()
        {
            this.CheckAnyLevelIsOpened();
            // Called explicitly because the IsOpened setter skips unchanged values, so a group
            // that stays open would otherwise never redraw.
            this.ApplyIsOpened();
        }

        private void UpdateStarsCount()
        {
            int count = 0;
            foreach (LevelButton levelButton in this.LevelButtons.Values)
            {
                // Locked levels add nothing. Example: open buttons with 3, 2 and 1 stars and a
                // locked one with 3 show 6/15, where 15 is five levels of three stars each.
                count += levelButton.IsOpened ? levelButton.Stars : 0;
            }

            this.StarsCountLabel.text = string.Format("{0}/15", count);
        }

        private void FindComponents()
        {
            this._animation = this.GameObject.GetComponent<Animation>();
            if(this._animation != null)
            {
                this._animSelectLevelOffAnim = this._animation[SelectLevelOffAnim];
                this._animSelectLevelExpandAnim = this._animation[SelectLevelExpandAnim];
            }
            // Select_Level_Expand_2 gives main index 2 and local level 0, so index 10 and real
            // number 11; a non-numeric suffix makes int.Parse throw, which Init catches.
            this.FirstLevelNumber = new LevelNumber(int.Parse(this.GameObject.name.Replace("Select_Level_Expand_", string.Empty)), 0);

            this.MainLevelButton = this.GameObject.GetComponentByTypeAndName<Transform>("Level_Main").gameObject;
            this.MainLevelButtonSprite = this.MainLevelButton.GetComponent<UISprite>();
            this.MainLevelButtonStar = this.MainLevelButton.GetComponentByTypeAndName<Transform>("imgStar_Blue").gameObject;
            this.MainLevelButtonLabel = this.MainLevelButton.GetComponentInChildren<UILabel>();
            // The star total label sits under the main button's blue star object, so it hides with
            // that star when the group is locked.
            this.StarsCountLabel = this.MainLevelButtonStar.GetComponentInChildren<UILabel>();
        }

        private void Init()
        {
            try
            {
            this.GameObject = this.gameObject;
            this.FindComponents();
            // Shows the five-level range, for example 11 - 15 for the group that starts at real
            // number 11.
            this.MainLevelButtonLabel.text = string.Format(
                "{0} - {1}",
                this.FirstLevelNumber.RealNumber.ToString(CultureInfo.InvariantCulture),
                (this.FirstLevelNumber.RealNumber + 4).ToString(CultureInfo.InvariantCulture));
            } catch(Exception e) {
                // Any lookup or parse failure is only logged, so Awake still registers the group
                // with the manager.
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// Buttons call this from their own Start, after this group's Awake has set
        /// FirstLevelNumber.
        /// </summary>
        public void AddLevelButton(LevelButton levelButton)
        {
            this.LevelButtons.Add(levelButton.LevelNumber.LevelIndex, levelButton);
            levelButton.Changed += levelButton_Changed;
            UIMapLevelManager.Instance.AddLevelExpandLevelButton(this, levelButton);

            // State is recomputed only once the fifth button arrives, so until then the group
            // keeps its initial open state; each later add recomputes it again.
            if (this.LevelButtons.Count >= 5)
            {
                this.ApplyCurrentState();
            }
        }

        private void levelButton_Changed(object sender, EventArgs e)
        {
            var levelButton = sender as LevelButton;
            // A child that opens can only open the group here; closing the group relies on
            // CheckAnyLevelIsOpened.
            if (levelButton != null && !this.IsOpened && levelButton.IsOpened)
            {
                this.IsOpened = true;
            }

            // Runs on every change, since Stars raises Changed on each set.
            this.UpdateStarsCount();
        }

        public void Awake()
        {
            this.Init();
            UIMapLevelManager.Instance.AddLevelExpandButton(this);
        }

        public void CheckAnyLevelIsOpened()
        {
            bool isOpenedAny = false;
            foreach (KeyValuePair<int, LevelButton> keyValue in this.LevelButtons)
            {
                if (keyValue.Value != null && keyValue.Value.IsOpened)
                {
                    isOpenedAny = true;
                    break;
                }
            }

            // An empty dictionary, or one where every child is locked, leaves the group locked.
            this.IsOpened = isOpenedAny;
        }
    }
}
