/*
 * Loads a piece's background texture from Resources rather than the pool, with one path per kick
 * state. The setter validates the background for the object type, stores it and repaints. The path
 * list comes from the object type and background, and the piece's current KickCounter picks the
 * entry.
 */
using Assets.Scripts.Configuration;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.BackgroundTexturable
{
    public class SimpleBackgroundTexturable<T> : IBackgroundTexturable where T : PuzzleGameObject
    {
        private readonly IStrategyConfiguration<T> _configuration;
        private ObjectTypeEnum _objectType;

        public SimpleBackgroundTexturable(IStrategyConfiguration<T> configuration)
        {
            _configuration = configuration;
            _componentMain = configuration.ComponentMain;
            // The object type is read once here, while the setter's validation still reads it live
            // from the configuration.
            _objectType = configuration.Groupable.ObjectType;
               
        }

        public BackgroundTextureEnum BackgroundTexture
        {
            get
            {
                return _backgroundTexture;
            }
            set
            {
                if(!_configuration.Groupable.ObjectType.IsValidBackgroundTexture(value))
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidBackgroundTextureType);
                }

                _backgroundTexture = value;    
                SetBackgroundTexture();
            }
        }

        private void SetBackgroundTexture()
        {
            // With no component nothing is painted, though the value is still stored.
            if (_componentMain == null)
                return;

            if (_backgroundTexture != BackgroundTextureEnum.Undefined)
            {
                var tex = Strings.GetUriTextureResourceForGameObjectType(_objectType, _backgroundTexture);
                // KickCounter indexes the path list: 0 picks the first path and 2 the third. It
                // must stay within the list's length, or the indexer throws.
                int index = _configuration.Kickable.KickCounter;
                var tempTex = Resources.Load(tex[index]) as Texture;
                _componentMain.renderer.material.mainTexture = tempTex;
            }
            else
            {
                // Undefined clears the texture.
                _componentMain.renderer.material.mainTexture = null;
            }
        }

        private BackgroundTextureEnum _backgroundTexture;
        private T _componentMain;
    }
}
