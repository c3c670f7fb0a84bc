/*
 * Base class for popups built on EQUIElement. It stores a parent element, registers the child
 * button named btnClose to call Close, and plays an optional opening sound after the base start
 * sequence. On close, it fades the backing track back in over 0.5 and removes itself through
 * UIManager.
 */
using System.Collections;
using Assets.Scripts.Audio;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.RootElements.Base;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.GUI.Popups
{
    /* it's abstract class for all dialogs */
    [UsedImplicitly]
    public abstract class PopupBase : EQUIElement
    {
        public AudioClip _SoundOpen;
        protected UIButton _BtnClose;

        public EQUIElement Parent
        { get; protected set; }

        public void InitParentUI(EQUIElement parent)
        {
            this.Parent = parent;
        }

        public virtual void Close()
        {
            SoundManager.Instance.FadeInBackingTrack(0.5f);
            UIManager.Instance.RemovePopup(this);
        }

        protected override void InitUIHandlers()
        {
            // When no btnClose child was found, no close handler is registered.
            if(_BtnClose != null)
                _ClickActions.Add(_BtnClose.name, this.Close);
        }
        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();
            _BtnClose = this.gameObject.GetComponentByTypeAndName<UIButton>("btnClose");
        }
        protected override IEnumerator StartSoundAndAnimations()
        {
            // The opening sound plays only after the base coroutine has finished.
            yield return base.StartSoundAndAnimations();
            if(_SoundOpen != null)
                SoundManager.Instance.PlaySound(_SoundOpen);
        }
    }
}
