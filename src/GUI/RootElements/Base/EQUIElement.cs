/*
 * Base MonoBehaviour for GUI popups and screens. Awake first runs PreInitAndSubscribe. It then
 * runs InitUIHandlers, where subclasses fill _ClickActions keyed by button GameObject names, and
 * finally SubscribeClicks, which routes each qualifying button's clicks to EventWorker. Setting
 * IsFocused to true refills the widgets through FillUIElementsInfo; setting it to false takes down
 * mannequins on popups that have them. The element also records its highest widget depth and can
 * enable or disable every child button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.Shared;
using Assets.Scripts.InternalTests;

namespace Assets.Scripts.GUI.RootElements.Base
{
    public abstract class EQUIElement : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Filled by subclasses in InitUIHandlers. Dictionary.Add throws on a duplicate button
        /// name, and OnDestroy sets the dictionary to null.
        /// </summary>
        protected Dictionary<string, Action> _ClickActions;
        private string _actveCommandName;
        private bool _isFocused;

        #region Properties
        #region Public

        public string ActveCommandName
        {
            get { return _actveCommandName; }
        }

        public bool IsFocused
        {
            get { return _isFocused; }
            set
            {
                // Losing focus only matters for mannequin popups. Gaining focus refills the UI
                // each time true is assigned, even if the element was already focused.
                if (!value && this is PopupBaseHasMannequin )
                {
                    var peekedPopup = this as PopupBaseHasMannequin;
                    if (peekedPopup != null)
                    {
                        peekedPopup.RemoveMannequins();
                    }
                }
                else if (value)
                {
                    UnityEngine.Debug.Log("Fill ui element info " + GetType().Name);
                    FillUIElementsInfo();
                }
                _isFocused = value;
            }
        }

        public UIElementTypeEnum ObjectType { get; set; }
        public int LastDepthValue { get; private set; }
        #endregion
        #endregion

        protected EQUIElement()
        {
            // Created here so the dictionary exists before Awake calls InitUIHandlers.
            _ClickActions = new Dictionary<string, Action>();
        }

        #region methods
        #region Private

        private void SubscribeClicks()
        {
            foreach (var coll in gameObject.GetComponentsInChildren<UnityEngine.Transform>())
            {
                // Only buttons with a BoxCollider get a raiser. Toggles, sliders and objects that
                // already carry one are skipped, so no button is given two raisers.
                if (coll.GetComponent<UnityEngine.BoxCollider>() != null
                    && coll.GetComponent<UIButton>() != null
                    && coll.GetComponent<UIToggle>() == null 
                    && coll.GetComponent<UISlider>() == null
                    && coll.GetComponent<UIEventRaiser>() == null)
                    coll.gameObject.AddComponent<UIEventRaiser>();
            }
            foreach (var raiser in gameObject.GetComponentsInChildren<UIEventRaiser>())
            {
                raiser.Click += EventWorker;
            }
        }
        /// <summary>
        /// An unknown key only logs a warning. The name is stored in ActveCommandName and
        /// TestRememberer before the action runs.
        /// </summary>
        protected void EventWorker(object sender, EventArgsSimple e)
        {
            if (!_ClickActions.ContainsKey(e.Info))
            {
                UnityEngine.Debug.LogWarning("Commands dictionary not contains needed key. e.info = " + e.Info);
                return;
            }
            _actveCommandName = e.Info;
            TestRememberer.ActiveCommandName = e.Info;
            _ClickActions[e.Info]();
        }

        #endregion
        #region Protected

        protected abstract void InitUIHandlers();

        #region LifeCycle

        protected void Awake()
        {
            // Subclasses cache their dependencies first, then register actions, and only then are
            // raisers created and subscribed.
            PreInitAndSubscribe();
            InitUIHandlers();
            SubscribeClicks();            
        }

        protected void Start()
        {
            SetAnchors();
            StartCoroutine(StartSoundAndAnimations());
        }

        protected virtual IEnumerator StartSoundAndAnimations()
        {
            yield return null;
        }
        #endregion

        protected virtual void SetAnchors()
        {

        }
        protected virtual void PreInitAndSubscribe()
        {
            
        }

        protected virtual void FillUIElementsInfo()
        {

        }

        protected virtual void OnDestroy()
        {
            // Afterwards _ClickActions is null, and raisers still in the hierarchy are
            // unsubscribed from EventWorker.
            LastDepthValue = 0;
            _ClickActions = null;
            foreach (var raiser in gameObject.GetComponentsInChildren<UIEventRaiser>())
            {
                raiser.Click -= EventWorker;
            }
        }

        #endregion

        #region Public

        public void CalculateTopLayerDepthValue()
        {
            // LastDepthValue becomes the largest depth among sprites, labels and textures, and a
            // type with no widgets counts as 0. For example, sprites up to 5, labels up to 7 and
            // no textures give 7.
            int maxSpriteDepth = GetMaxDepth<UISprite>();
            int maxLabelDepth = GetMaxDepth<UILabel>();
            int maxTextureDepth = GetMaxDepth<UITexture>();

            List<int> values = new List<int>(){maxLabelDepth, maxSpriteDepth, maxTextureDepth};

            int maxDepthValue = Int32.MinValue;
            foreach (var depth in values)
            {
                maxDepthValue = Math.Max(maxDepthValue, depth);
            }
            LastDepthValue = maxDepthValue;
        }

        private int GetMaxDepth<T>() where T: UIWidget
        {
            int maxDepth = 0;

            var widgets = gameObject.GetComponentsInChildren<T>();

            if (widgets != null && widgets.Any())
            {
                maxDepth = widgets.Max(m => m.depth);
            }
            return maxDepth;
        }

        public virtual void EnableInput()
        {
            // Sets every child button's state through the SetButtonStateInAllChildren extension;
            // DisableInput passes false instead.
            gameObject.SetButtonStateInAllChildren(true);
        }

        public virtual void DisableInput()
        {
            gameObject.SetButtonStateInAllChildren(false);
        }
        #endregion
        #endregion
    }
}
