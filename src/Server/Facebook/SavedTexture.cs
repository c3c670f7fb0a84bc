/*
 * A Facebook user's picture kept by FacebookImageCacheManager. Load fetches it from the Graph API;
 * once loaded, LoadingCompleteCallback gets it, with the SavedTexture as the sender.
 */
using System;

using Assets.Scripts.Shared;

using Facebook;

using UnityEngine;

namespace Assets.Scripts.Server.Facebook
{
    public class SavedTexture
    {
        private readonly string _facebookId;

        public SavedTexture(string facebookId)
        {
            _facebookId = facebookId;
        }

        public event EventHandler<EventArgsGeneric<Texture>> LoadingCompleteCallback;

        /// <summary>The loaded picture; null until the first load ends.</summary>
        public Texture Texture { get; private set; }

        public bool IsLoading { get; private set; }

        public void Load()
        {
            IsLoading = true;
            FB.API("/" + _facebookId + "/picture?type=square", HttpMethod.GET, OnPictureLoaded);
        }

        private void OnPictureLoaded(FBResult result)
        {
            IsLoading = false;
            if (!string.IsNullOrEmpty(result.Error))
            {
                Debug.LogError("Facebook picture of " + _facebookId + " failed: " + result.Error);
                return;
            }

            Texture = result.Texture;

            var handler = LoadingCompleteCallback;
            if (handler != null)
            {
                handler(this, new EventArgsGeneric<Texture> { SomeObject = Texture });
            }
        }
    }
}
