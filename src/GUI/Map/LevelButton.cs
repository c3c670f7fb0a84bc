/*
 * Drives one level icon inside a group of five. At Start it derives its level number from its own
 * name and its parent LevelExpandButton, finds its star and label objects, draws its state and
 * registers with that parent, which listens to Changed. Setting Stars or IsOpened redraws the icon
 * and raises Changed.
 */
namespace Assets.Scripts.GUI.Map
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Assets.Scripts.Shared;
    using UnityEngine;

    public class LevelButton : MonoBehaviour
    {
        private int _stars;

        public LevelNumber LevelNumber { get; private set; }

        /// <summary>
        /// Raised with null event args; Stars raises it on every set, IsOpened only when the value
        /// actually changes.
        /// </summary>
        public event EventHandler  Changed;

        public int Stars
        {
            get
            {
                return this._stars;
            }

            set
            {
                this._stars = value;
                this.ApplyStars();
                this.OnChanged();
            }
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                this.Changed(this, null);
            }
        }

        public GameObject GameObject { get; private set; }

        /// <summary>
        /// All descendants found at Start, excluding the button itself; locking deactivates every
        /// one of them.
        /// </summary>
        private GameObject[] Children { get; set; }

        public UISprite Background { get; private set; }

        public GameObject Star1On { get; private set; }

        public GameObject Star2On { get; private set; }

        public GameObject Star3On { get; private set; }

        public UILabel Label { get; private set; }

        private bool _isOpened = true;

        public bool IsOpened
        {
            get { return this._isOpened; }
            set
            {
                if (this._isOpened == value)
                {
                    return;
                }

                this._isOpened = value;
                this.ApplyCurrentState();
                this.OnChanged();
            }
        }

        private void FindComponents()
        {
            this.Label = this.GameObject.GetComponentInChildren<UILabel>();

            this.Background = this.GameObject.GetComponent<UISprite>();

            // Each star is the child named imgStarOn under the green, red or blue star object; if
            // an object is missing, this line throws.
            this.Star1On = this.GameObject.GetComponentByTypeAndName<Transform>("imgStar_Green").gameObject.GetComponentByTypeAndName<Transform>("imgStarOn").gameObject;
            this.Star2On = this.GameObject.GetComponentByTypeAndName<Transform>("imgStar_Red").gameObject.GetComponentByTypeAndName<Transform>("imgStarOn").gameObject;
            this.Star3On = this.GameObject.GetComponentByTypeAndName<Transform>("imgStar_Blue").gameObject.GetComponentByTypeAndName<Transform>("imgStarOn").gameObject;

            var list = new List<GameObject>();
            foreach (Transform t in this.GameObject.GetComponentsInChildren<Transform>())
            {
                if (t.gameObject != this.GameObject)
                {
                    list.Add(t.gameObject);
                }
            }

            Children = list.ToArray();
        }

        private void ApplyStars()
        {
            // Stars fill cumulatively: Stars 2 activates the green and red stars and hides blue;
            // values above 3 show all three, and zero or less shows none.
            this.Star3On.SetActive(this.Stars >= 3);
            this.Star2On.SetActive(this.Stars >= 2);
            this.Star1On.SetActive(this.Stars >= 1);
        }

        private void ApplyCurrentState()
        {
            this.Background.spriteName = this.IsOpened ? "levelIcon" : "levelIconLocked";
            foreach (var child in this.Children)
            {
                child.SetActive(this.IsOpened);
            }

            // Runs after the loop so the star flags follow Stars again, because the loop set them
            // along with every other descendant.
            this.ApplyStars();
        }

        protected void Start()
        {
            this.GameObject = this.gameObject;
            var levelExpandButton = this.GameObject.GetComponentInParent<LevelExpandButton>();
            // Names look like Level_N, with N counting from 1 inside the group; a name that does
            // not start with a digit gives 0.
            string name = this.transform.name.Replace("Level_", string.Empty);
            int levelIndex = 0;
            if (Char.IsDigit(name[0]))
            {
                levelIndex = int.Parse(name, CultureInfo.InvariantCulture);
            }

            // Example: parent Select_Level_Expand_2 has first index 10, so Level_3 gets index 12
            // and shows 13; in the non-digit case the index is one below the group's first.
            this.LevelNumber = new LevelNumber(levelExpandButton.FirstLevelNumber.LevelIndex + levelIndex - 1);
            this.FindComponents();
            this.Label.text = this.LevelNumber.RealNumber.ToString(CultureInfo.InvariantCulture);
            this.ApplyCurrentState();

            // Registration comes last so the parent sees a fully initialised button when it sums
            // stars or checks openness.
            levelExpandButton.AddLevelButton(this);
        }
    }
}
