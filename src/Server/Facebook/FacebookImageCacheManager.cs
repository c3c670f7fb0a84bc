/*
 * Keeps the pictures of Facebook users by their Facebook id, each loaded once from the Graph API
 * (again when an update is forced).
 */
using System;
using System.Collections.Generic;

using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.Server.Facebook
{
    public class FacebookImageCacheManager
    {
        private static FacebookImageCacheManager _instance;

        private readonly Dictionary<string, SavedTexture> _textures = new Dictionary<string, SavedTexture>();

        public static FacebookImageCacheManager Instance
        {
            get { return _instance ?? (_instance = new FacebookImageCacheManager()); }
        }

        /// <summary>
        /// The user's picture as far as it is loaded (null until the first load ends). Unless it is
        /// loaded and no update is forced, a load runs (or the running one is joined) and callback
        /// gets the picture from the SavedTexture's LoadingCompleteCallback.
        /// </summary>
        public Texture GetOrAddTextureForKey(string key, bool forceUpdate, EventHandler<EventArgsGeneric<Texture>> callback)
        {
            SavedTexture savedTexture;
            if (!_textures.TryGetValue(key, out savedTexture))
            {
                savedTexture = new SavedTexture(key);
                _textures.Add(key, savedTexture);
            }

            if (savedTexture.Texture != null && !forceUpdate)
            {
                return savedTexture.Texture;
            }

            savedTexture.LoadingCompleteCallback += callback;
            if (!savedTexture.IsLoading)
            {
                savedTexture.Load();
            }
            return savedTexture.Texture;
        }
    }
}
