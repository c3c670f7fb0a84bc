/*
 * Colours a flash effect by setting the start colour of each particle system under the piece. The
 * colours come from a pool colour pack keyed by object type and colour. The particle systems are
 * found once in the constructor, and a null main component throws there.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Colorable
{
    class ColorableFlashObjectRich<T> : IColorable<T> where T : PuzzleGameObject
    {
        public ColorableFlashObjectRich(IStrategyConfiguration<T> configuration)
        {
            _flashObject = configuration.ComponentMain;

            if(_flashObject == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullPuzzleGameObject);
            }            
            
            // Caches every child particle system, including one on the object itself, so later
            // colour changes reuse this array.
            if (_cachedParticles == null)
            {
                var particles = _flashObject.GetComponentsInChildren<ParticleSystem>();   
                _cachedParticles = particles;
            }
        }

        public ColorEnum GetColor()
        {
            return _color;
        }

        public void SetColor(ColorEnum color)
        {
            if (color == ColorEnum.Undefined)
                return;

            // If there are no particles, no pack, or a pack whose length differs from the particle
            // count, the effect and the stored colour stay unchanged.
            if (_cachedParticles == null || _cachedParticles.Length == 0)
            {
                return;
            }   

            var colors = PoolManager.GetColorsPackForEffect(new ObjectTypeIdentifier(_flashObject.ObjectType, color));
            if (colors == null) return;
                   
            if (colors.Length != _cachedParticles.Length) return;
           
            // Colours pair by index: pack entry a goes to particle system a, so the pack order
            // must match the child order.
            for (var a = 0; a < _cachedParticles.Length; a++)
            {
                var particleSystem = _cachedParticles[a];
                particleSystem.startColor = colors[a];
            }
            // Stored only after painting, so GetColor returns the last colour actually applied.
            _color = color;
        }

        private ColorEnum _color;
        private ParticleSystem[] _cachedParticles;
        private T _flashObject;
    }
}
