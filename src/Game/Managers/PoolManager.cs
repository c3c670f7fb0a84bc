/*
 * Static pool of the resources the game instantiates or applies: the track line prefab, FX prefabs
 * preloaded by type, piece textures, simple colours, effect colour packs and hero equipment
 * meshes and textures. Everything is loaded once with Resources.Load and cached by its path.
 */
using System.Collections.Generic;
using Assets.Scripts.Configuration;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.Managers
{
    public static class PoolManager
    {
        private static GameObject _line;
        private static readonly Dictionary<ObjectTypeEnum, GameObject> _prefabs = new Dictionary<ObjectTypeEnum, GameObject>();
        private static readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
        private static readonly Dictionary<string, Mesh> _meshes = new Dictionary<string, Mesh>();

        /// <summary>
        /// The prefab of the line drawn along the tracked chain.
        /// </summary>
        public static GameObject Line
        {
            get
            {
                if (_line == null)
                {
                    _line = Resources.Load(Strings.UriResourceLine) as GameObject;
                }
                return _line;
            }
        }

        /// <summary>
        /// Preloads the prefab of the given object type.
        /// </summary>
        public static void InitInstanceByType(ObjectTypeEnum objectType)
        {
            GetPrefab(objectType);
        }

        /// <summary>
        /// The prefab of the given object type, from the main objects table of Strings.
        /// </summary>
        public static GameObject GetPrefab(ObjectTypeEnum objectType)
        {
            GameObject prefab;
            if (!_prefabs.TryGetValue(objectType, out prefab) || prefab == null)
            {
                prefab = Resources.Load(Strings.UriResourceDictionaryMainObjects[objectType]) as GameObject;
                _prefabs[objectType] = prefab;
            }
            return prefab;
        }

        /// <summary>
        /// Preloads the textures of the objects that can be added during the level.
        /// </summary>
        public static void LoadRequiredTextureForAddingObjects(ProbabilitiesDictionary probabilities)
        {
            foreach (var pair in probabilities)
            {
                var identifier = pair.Key;
                if (identifier.Color != ColorEnum.None && identifier.BackTexture != BackgroundTextureEnum.Undefined)
                {
                    GetPuzzleGameObjectTexture(identifier.ObjectType, identifier.BackTexture, identifier.Color);
                }
                else if (identifier.Color != ColorEnum.None)
                {
                    GetPuzzleGameObjectTexture(identifier.ObjectType, identifier.Color);
                }
            }
        }

        public static Texture GetPuzzleGameObjectTexture(ObjectTypeEnum objectType, ColorEnum color)
        {
            return LoadTexture(Strings.GetUriTextureResourceForGameObjectType(objectType, color));
        }

        public static Texture GetPuzzleGameObjectTexture(ObjectTypeEnum objectType,
            BackgroundTextureEnum backgroundTexture, ColorEnum color)
        {
            return LoadTexture(Strings.GetUriTextureResourceForGameObjectType(backgroundTexture, color));
        }

        /// <summary>
        /// The texture of a multi-state object (iced humanoid, three-parts breakable) at the given state.
        /// </summary>
        public static Texture GetPuzzleGameObjectTexture(ObjectTypeEnum objectType,
            BackgroundTextureEnum backgroundTexture, ColorEnum color, int stateIndex)
        {
            var uris = Strings.GetUriTextureResourceForGameObjectType(objectType, backgroundTexture, color);
            return LoadTexture(uris[stateIndex]);
        }

        /// <summary>
        /// The texture of a digging block after the given number of kicks.
        /// </summary>
        public static Texture GetPuzzleGameObjectTexture(ObjectTypeEnum objectType,
            BackgroundTextureEnum backgroundTexture, int kickCounter)
        {
            var uris = Strings.GetUriTextureResourceForGameObjectType(objectType, backgroundTexture);
            return LoadTexture(uris[kickCounter]);
        }

        public static Color GetSimpleColor(ColorEnum color)
        {
            switch (color)
            {
                case ColorEnum.Blue:
                    return new Color(0, 0, 1);
                case ColorEnum.Red:
                    return Color.red;
                case ColorEnum.Green:
                    return Color.green;
                case ColorEnum.Yellow:
                    return Color.yellow;
                default:
                    return Color.white;
            }
        }

        /// <summary>
        /// The colours of an effect's particle systems, or null when the effect keeps its own.
        /// </summary>
        public static Color[] GetColorsPackForEffect(ObjectTypeIdentifier identifier)
        {
            return null;
        }

        public static Mesh GetMainRoleEquipmentMesh(EquipmentIdentifierStruct equipmentIdentifier, MeshTypeEnum meshType)
        {
            var uri = Strings.GetUriMeshResourceForEquipment(equipmentIdentifier);
            Mesh mesh;
            if (!_meshes.TryGetValue(uri, out mesh))
            {
                mesh = Resources.Load<Mesh>(uri);
                _meshes[uri] = mesh;
            }
            return mesh;
        }

        public static Texture GetMainRoleEquipmentTexture(EquipmentIdentifierStruct equipmentIdentifier)
        {
            return LoadTexture(Strings.GetUriTextureResourceForEquipment(equipmentIdentifier));
        }

        private static Texture LoadTexture(string uri)
        {
            Texture texture;
            if (!_textures.TryGetValue(uri, out texture))
            {
                texture = Resources.Load<Texture>(uri);
                _textures[uri] = texture;
            }
            return texture;
        }
    }//class PoolManager
}//namespace
