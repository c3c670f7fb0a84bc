/*
 * Paints a piece's background texture from the texture pool, keyed by its object type, the chosen
 * background and the piece's current colour. The setter rejects backgrounds that are not valid for
 * the object type, stores the value, then repaints. When either the background or the colour is
 * Undefined, the texture is cleared instead.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.BackgroundTexturable
{
    public class ColoredBackgroundTexturable<T> : IBackgroundTexturable where T : PuzzleGameObject
    {
        private readonly IStrategyConfiguration<T> _configuration;
        public ColoredBackgroundTexturable(IStrategyConfiguration<T> configuration)
        {
            _configuration = configuration;
            // Cached once; if the component is null, every repaint does nothing while the value is
            // still stored.
            _componentMain = configuration.ComponentMain;
        }

        public BackgroundTextureEnum BackgroundTexture
        {
            get
            {
                return _backgroundTexture;
            }
            set
            {
                // Validation runs before the store, so a rejected value leaves the old background
                // in place.
                if (false == _configuration.Groupable.ObjectType.IsValidBackgroundTexture(value))
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidBackgroundTextureType);
                }
                
                _backgroundTexture = value;
                SetBackgroundTexture();
            }
        }

        private void SetBackgroundTexture()
        {
            if(_componentMain == null)
            {
                return;
            }

            var color = _componentMain.Color;
            if (_backgroundTexture != BackgroundTextureEnum.Undefined && color != ColorEnum.Undefined)
            {
                var tex = PoolManager.GetPuzzleGameObjectTexture(_configuration.Groupable.ObjectType, _backgroundTexture, color);
                _componentMain.renderer.material.mainTexture = tex;
            }
            else
            {
                // The old texture is cleared, not kept, so an Undefined colour or background shows
                // no texture.
                _componentMain.renderer.material.mainTexture = null;
            }
        }

        private BackgroundTextureEnum _backgroundTexture;
        private T _componentMain;
    }
}
