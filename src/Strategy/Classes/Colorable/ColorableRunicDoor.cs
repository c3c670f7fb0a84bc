/*
 * Colours a runic door by loading one texture from Resources and putting it on every MeshRenderer
 * under the door. The path is built from the door's object type and colour. Undefined is ignored.
 */
using Assets.Scripts.Configuration;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Colorable
{
    public class ColorableRunicDoor<T> : IColorable<T> where T : PuzzleGameObject
    {
        /// <summary>
        /// Leaves the door object unset; only the configuration constructor gives SetColor an
        /// object to paint.
        /// </summary>
        public ColorableRunicDoor()
        { }

        public ColorableRunicDoor(IStrategyConfiguration<T> configuration)
        {
            _baseObject = configuration.ComponentMain;
        }

        public ColorEnum GetColor()
        {
            return _color;
        }

        public void SetColor(ColorEnum color)
        {
            if(color == ColorEnum.Undefined)
                return;

            // Stored before the renderers are checked, so the colour is kept even when the throw
            // below fires.
            _color = color;

            var path = Strings.GetUriTextureResourceForGameObjectType(_baseObject.ObjectType, _color);
            var texture = Resources.Load(path) as Texture;

            // GetComponentsInChildren includes the door's own renderer; a door with no renderer
            // throws.
            var meshes = _baseObject.GetComponentsInChildren<MeshRenderer>();
            if (meshes.Length == 0)
            {
                throw new UnityException(ErrorMessages.ErrorNoValidRunicDoor);
            }

            foreach (var m in meshes)
            {
                // Reading each renderer's material property gives that renderer its own material
                // instance, so other objects sharing the material are not retextured.
                m.material.mainTexture = texture;
            }
        }

        private ColorEnum _color;

        private readonly PuzzleGameObject _baseObject;
    }
}
