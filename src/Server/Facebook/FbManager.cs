/*
 * The game's side of Facebook: initialises the SDK and signs the player in and out. A sign-in
 * fetches the user's id and name and reports them through LoggedIn, a sign-out through LoggedOut,
 * so that ServerTools can follow the login state; a failed sign-in raises LoginFailed. The avatar
 * is the signed-in user's Facebook picture.
 */
using System;

using Assets.Scripts.Shared;

using Facebook;

using UnityEngine;

namespace Assets.Scripts.Server.Facebook
{
    public class FbManager
    {
        private const string ReadPermissions = "public_profile";
        private const string UserInfoQuery = "/me?fields=id,name";

        private static FbManager _instance;

        public event Action OnInit;
        public event Action LoginFailed;
        public event Action<ServerUser> LoggedIn;
        public event Action LoggedOut;

        public static FbManager Instance
        {
            get { return _instance ?? (_instance = new FbManager()); }
        }

        public bool IsInitialized { get; private set; }

        public void Initialize()
        {
            FB.Init(OnInitComplete);
        }

        public void FbLogin()
        {
            FB.Login(ReadPermissions, OnLoginComplete);
        }

        public void FbLogout()
        {
            FB.Logout();

            var handler = LoggedOut;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// The signed-in user's picture as far as it is loaded (null while it loads or when nobody
        /// is signed in); callback gets it once loaded.
        /// </summary>
        public Texture GetAvatar(EventHandler<EventArgsGeneric<Texture>> callback)
        {
            return FB.IsLoggedIn ? FacebookImageCacheManager.Instance.GetOrAddTextureForKey(FB.UserId, false, callback) : null;
        }

        private void OnInitComplete()
        {
            IsInitialized = FB.IsInitialized;

            var handler = OnInit;
            if (handler != null)
            {
                handler();
            }
        }

        private void OnLoginComplete(FBResult result)
        {
            if (!FB.IsLoggedIn)
            {
                Debug.Log("Facebook login failed: " + result.Error);
                OnLoginFailed();
                return;
            }
            FB.API(UserInfoQuery, HttpMethod.GET, OnUserInfoReady);
        }

        private void OnUserInfoReady(FBResult result)
        {
            if (!string.IsNullOrEmpty(result.Error))
            {
                Debug.LogError("Facebook user info failed: " + result.Error);
                FB.Logout();
                OnLoginFailed();
                return;
            }

            var userInfo = new JSONObject(result.Text);
            var handler = LoggedIn;
            if (handler != null)
            {
                handler(new ServerUser(userInfo["id"].str, userInfo["name"].str));
            }
        }

        private void OnLoginFailed()
        {
            var handler = LoginFailed;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
