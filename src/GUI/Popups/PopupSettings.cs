/*
 * Settings popup with on/off sliders for music and sound, an editable hero name, Facebook login
 * and logout, and buttons for help and credits. Facebook login is event driven. ChangeFbLoginState
 * attaches handlers on FbManager and ServerTools, starts the login and shows a loading popup. Each
 * handler detaches itself when it fires, and OnDestroy detaches all of them in case the popup goes
 * away first. The hero name is saved and synced on submit and again on Close.
 */
using Assets.Scripts.Audio;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.GUI.Commands;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes;
using Assets.Scripts.Server;
using Assets.Scripts.Server.Facebook;
using Assets.Scripts.Shared;
using System;
using Assets.Scripts.AppEngine;
using Assets.Scripts.AppEngine.Helpers;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupSettings : PopupBase
    {
        public UISlider SliderMusic;
        public UISlider SliderSound;
        public UIButton _BtnCredits;
        public UIButton _BtnFacebook;
        public UIButton _BtnHelp;
        public UISprite _DefaultSpritePlayer;
        public UILabel _LblStatusLogin;
        public UnityEngine.AudioClip _SoundSliderOff;
        public UnityEngine.AudioClip _SoundSliderOn;
        public UIInput _TbxName;
        public UITexture _TexturePlayer;
        private ISoundManager _soundManager;



        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();

            _ClickActions.Add(_BtnFacebook.name, ChangeFbLoginState);
            _ClickActions.Add(_BtnCredits.name, ShowPopupCredits);
            _ClickActions.Add(_BtnHelp.name, ShowPopupHelp);

            // The sliders report through NGUI onChange rather than through _ClickActions, since
            // they change values instead of clicking.
            SliderSound.onChange.Add(new EventDelegate(OnSoundStateChanged));
            SliderMusic.onChange.Add(new EventDelegate(OnMusicStateChanged));
        }

        private void ShowPopupHelp()
        {
            UIManager.Instance.CreateNewUIElement<EQUIElement>(UIElementTypeEnum.PopupHelp, this);
        }

        private void ShowPopupCredits()
        {
            UIManager.Instance.CreateNewUIElement<EQUIElement>(UIElementTypeEnum.PopupCredits, this);
        }
        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();

            _soundManager = SoundManager.Instance;

            // Submitting the name field writes and syncs the hero name at once.
            _TbxName.onSubmit.Add(new EventDelegate(SaveName));
        }

        private void SaveName()
        {
            UnityEngine.Debug.Log("SAVE NAMEEEE. tbx value = " + _TbxName.value);

            RepositoryHeroes.Instance.CurrentHero.Name = _TbxName.value;
            HelperDataSync.SyncRepositoryHero();
        }

        protected override void FillUIElementsInfo()
        {
            base.FillUIElementsInfo();
            // When logged in, the Facebook avatar is fetched through the image cache with
            // UpdateAvatar as callback. When logged out, the role's default avatar is shown.
            if (ServerTools.Instance.IsLogged)
            {
                _LblStatusLogin.text = "Logout";
                _TexturePlayer.mainTexture = FacebookImageCacheManager.Instance.GetOrAddTextureForKey(ServerTools.Instance.User.Id, true, UpdateAvatar);
            }
            else
            {
                _TexturePlayer.mainTexture = UiConstants.GetAvatarDefaultTexture(RepositoryHeroes.Instance.CurrentHero.Role);
            }

            _TbxName.value = RepositoryHeroes.Instance.CurrentHero.Name;

            // Booleans become 0 or 1 for the sliders. The change handlers read them back with
            // Convert.ToBoolean, where any non-zero value counts as on.
            SliderMusic.value = Convert.ToInt32(_soundManager.StateMusic);
            SliderSound.value = Convert.ToInt32(_soundManager.StateSound);

            // The Facebook button is hidden in the game scene, so login changes can only start
            // from other scenes.
            if (NavigationService.CurrentScene.SceneType == SceneType.Game)
            {
                NGUITools.SetActive(_BtnFacebook.gameObject, false);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Detaches every handler that ChangeFbLoginState may have left attached.
            FbManager.Instance.OnInit -= ChangeFbLoginState;
            ServerTools.Instance.AuthorizationCompleted -= OnLoginResult;
            ServerTools.Instance.FbIdChanged -= OnFbIdChanged;
            FbManager.Instance.LoginFailed -= OnFbLoginFailed;
        }

        private void ChangeFbLoginState()
        {
            // Each call runs one branch. With no internet, a notice is shown. If the Facebook
            // manager is uninitialized, it is initialized and this method re-runs on OnInit. A
            // logged-in user is logged out and shown the default avatar and stored name. Otherwise
            // the login handlers are attached before FbLogin so no result is missed, and a loading
            // popup stays until OnLoginResult or OnFbLoginFailed removes it.
            if (InternetReachabilityController.IsShowNeeded)
            {
                UIManager.Instance.CreateNewUIElement<PopupEmpty>(UIElementTypeEnum.PopupInternetNotReachable, this);
                return;
            }

            if (!FbManager.Instance.IsInitialized)
            {
                FbManager.Instance.OnInit += ChangeFbLoginState;
                FbManager.Instance.Initialize();
                return;
            }

            if (ServerTools.Instance.IsLogged)
            {
                FbManager.Instance.FbLogout();
                _LblStatusLogin.text = "Login";
                _TexturePlayer.mainTexture = UiConstants.GetAvatarDefaultTexture(RepositoryHeroes.Instance.CurrentHero.Role);
                _TbxName.value = RepositoryHeroes.Instance.CurrentHero.Name;
            }
            else
            {
                ServerTools.Instance.AuthorizationCompleted += OnLoginResult;
                FbManager.Instance.LoginFailed += OnFbLoginFailed;

                ServerTools.Instance.FbIdChanged += OnFbIdChanged;

                FbManager.Instance.FbLogin();

                UIManager.Instance.CreateNewUIElement<PopupLoading>(UIElementTypeEnum.PopupLoading);
            }
        }

        private void OnFbIdChanged()
        {
            UnityEngine.Debug.Log("OnFbIdChanged() in " + GetType().Name);

            ServerTools.Instance.FbIdChanged -= OnFbIdChanged;

            // Takes the Facebook user name when Helper.IsCorrectName accepts it, otherwise the
            // default name for the hero's role, and syncs the hero immediately.
            var currentHero = RepositoryHeroes.Instance.CurrentHero;
            var tempName = ServerTools.Instance.User.Name;
            currentHero.Name = Helper.IsCorrectName(tempName) ? tempName : GlobalConstants.DictDefaultHeroNames[currentHero.Role];

            _TbxName.value = currentHero.Name;
            HelperDataSync.SyncRepositoryHero();
        }

        private void OnFbLoginFailed()
        {
            FbManager.Instance.LoginFailed -= OnFbLoginFailed;
            UIManager.Instance.RemoveLoadingPopup();
        }

        private void OnLoginResult()
        {
            ServerTools.Instance.AuthorizationCompleted -= OnLoginResult;
            if (ServerTools.Instance.IsLogged)
            {
                var currentHero = RepositoryHeroes.Instance.CurrentHero;
                var tempName = ServerTools.Instance.User.Name;
                // The Facebook name replaces the hero name only while the hero still has the
                // default name for its role, so a name the player chose is kept.
                if (currentHero.Name == GlobalConstants.DictDefaultHeroNames[currentHero.Role] && Helper.IsCorrectName(tempName))
                {
                    currentHero.Name = tempName;
                    _TbxName.value = currentHero.Name;
                }

                _LblStatusLogin.text = "Logout";
            }
            // The avatar is requested whether or not the login succeeded; UpdateAvatar replaces it
            // when the image arrives.
            _TexturePlayer.mainTexture = FbManager.Instance.GetAvatar(UpdateAvatar);

            UIManager.Instance.RemoveLoadingPopup();
        }

        private void UpdateAvatar(object sender, EventArgsGeneric<UnityEngine.Texture> e)
        {
            _TexturePlayer.mainTexture = e.SomeObject;
            // When the texture came from a SavedTexture, its completion callback is removed so
            // later completions of that texture no longer reach this popup.
            if (sender != null)
            {
                var savedTexture = sender as SavedTexture;
                if(savedTexture != null)
                    savedTexture.LoadingCompleteCallback -= UpdateAvatar;
            }
        }
        private void OnMusicStateChanged()
        {
            // Stores the new state, then plays the on or off clip that matches it.
            _soundManager.StateMusic = Convert.ToBoolean(SliderMusic.value);
            SoundManager.Instance.PlaySoundOneShot(Convert.ToBoolean(SliderMusic.value) ? _SoundSliderOn : _SoundSliderOff);
        }

        private void OnSoundStateChanged()
        {
            _soundManager.StateSound = Convert.ToBoolean(SliderSound.value);
            SoundManager.Instance.PlaySoundOneShot(Convert.ToBoolean(SliderSound.value) ? _SoundSliderOn : _SoundSliderOff);
        }

        public override void Close()
        {
            FbManager.Instance.LoginFailed -= OnFbLoginFailed;
            // The name field is saved and synced on every close, even without a submit.
            RepositoryHeroes.Instance.CurrentHero.Name = _TbxName.value;
            HelperDataSync.SyncRepositoryHero();

             base.Close();
        }
	}
}
