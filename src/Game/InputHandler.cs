/*
 * Provides a single scene-wide input handler. When input is not blocked, its CustomUpdate tracks
 * the left mouse button and opens the pause popup on Escape. The blocking flag and the mouse state
 * are static, so every instance shares them, and input stays blocked after creation until
 * UnBlockInput is called.
 */
using UnityEngine;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.GUI.RootElements;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game
{
    public class InputHandler : MonoBehaviour, ICustomUpdatable, IInput
    {
        #region Fields

        private static InputHandler _instance;
        private static bool _blockInput;

        private InputStateEnum _inputState;
        private static MouseStateEnum _mouseStateEnum = MouseStateEnum.Normal;

        public MouseStateEnum MouseState
        {
            get { return _mouseStateEnum; }
        }

        public InputStateEnum InputState
        {
            get { return _inputState; }
        }

        #endregion

        #region Properties

        public static InputHandler Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Creates the handler on first access; AddComponent runs Awake at once, which
                    // registers the new component as _instance and blocks input.
                    _instance = new GameObject("InputHandler").AddComponent<InputHandler>();
                }
                return _instance;
            }
        }

        #endregion

        #region Methods
        public void DestroyInstance()
        {
            // Clears only the static reference; the GameObject stays in the scene, and the next
            // Instance access creates another one.
            _instance = null;
        }

        public void BlockInput()
        {
            _blockInput = true;
            _inputState = InputStateEnum.Blocked;
        }

        public void UnBlockInput()
        {
            _blockInput = false;
            _inputState = InputStateEnum.UnBlocked;
        }

        public void CustomUpdate()
        {
            if (_blockInput)
            {
                return;
            }

            // A release resets the state and returns, so Escape is not checked on that frame.
            if (Input.GetMouseButtonUp(0))
            {
                _mouseStateEnum = MouseStateEnum.Normal;
                return;
            }

            if (Input.GetMouseButtonDown(0))
            {
                _mouseStateEnum = MouseStateEnum.MouseLeftButtonPressed;
            }

            EscapeKeyClickCheck();
        }

        private void EscapeKeyClickCheck()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                UIManager.Instance.CreateNewUIElement<PopupPause>(UIElementTypeEnum.PopupPause,UIManager.Instance.GetUiElement<EQUIGameplay>());
            }
        }
        #endregion

        #region EngineMethods

        protected void Awake()
        {
            // Blocks input even when this object turns out to be a duplicate, and because the flag
            // is static the surviving instance is blocked as well.
            _blockInput = true;

            if (_instance != null && _instance != this)
            {
                // A second handler destroys itself at once so that Instance keeps returning the
                // first one.
                DestroyImmediate(gameObject);
            }
            else
            {
                _instance = this;
            }
        }

        protected void Start()
        {
            // Blocks again before the first update, overriding any UnBlockInput call made between
            // Awake and Start.
            _blockInput = true;
        }
        #endregion
    }
}
