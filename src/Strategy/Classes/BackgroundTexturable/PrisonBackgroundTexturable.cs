/*
 * Shows or hides an overlay on the piece's ComponentCustom, not its main component. A defined
 * background loads a texture from Resources, using the path built for that background with an
 * Undefined colour, and raises the material's alpha. Setting Undefined keeps the material colour's
 * RGB and sets alpha to 0, so the overlay disappears.
 */
using Assets.Scripts.Configuration;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.BackgroundTexturable
{
    class PrisonBackgroundTexturable<T> : IBackgroundTexturable where T : PuzzleGameObject
    {
        public PrisonBackgroundTexturable(IStrategyConfiguration<T> configuration)
        {
            _componentCustom = configuration.ComponentCustom;
        }
         
        public BackgroundTextureEnum BackgroundTexture
        {
            get
            {
                return _backgroundTexture;
            }
            set { 
                _backgroundTexture = value;
                if (_backgroundTexture != BackgroundTextureEnum.Undefined)
                {
                    // With no custom component, loading is skipped, but the value is still stored.
                    if (_componentCustom != null)
                    {
                        var texture = Strings.GetUriTextureResourceForGameObjectType(_backgroundTexture, ColorEnum.Undefined);
                        var tempcolor = _componentCustom.renderer.material.color;

                        _componentCustom.renderer.material.color = new Color(tempcolor.r, tempcolor.g, tempcolor.b, 255f);

                        // Resources.Load returns null for a path it cannot find, and the texture
                        // is then cleared.
                        _componentCustom.renderer.material.mainTexture = Resources.Load(texture) as Texture;                        
                    }
                }
                else if (_componentCustom != null)
                {
                    var tempcolor = _componentCustom.renderer.material.color;
                    // Only alpha changes, so the tint comes back when a background is set again.
                    _componentCustom.renderer.material.color = new Color(tempcolor.r, tempcolor.g, tempcolor.b, 0f);
                }                
            }
        }

        private BackgroundTextureEnum _backgroundTexture;
        private T _componentCustom;
    }
}
