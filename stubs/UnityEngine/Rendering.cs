/*
 * Stand-ins for Unity's rendering components and assets: renderers with their materials, meshes,
 * textures and text meshes. They keep what the code sets; nothing is drawn. Textures and meshes are
 * blank placeholders.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] _materials = { new Material() };
        private HashSet<Material> _instances = new HashSet<Material>();

        public bool enabled { get; set; } = true;

        /// <summary>The first material, this renderer's own copy (made on first use, as Unity does).</summary>
        public Material material
        {
            get { return materials[0]; }
            set { _materials = new[] { value }; }
        }

        /// <summary>This renderer's own copies of its materials.</summary>
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < _materials.Length; i++)
                {
                    if (_materials[i] == null || _instances.Contains(_materials[i])) continue;
                    var copy = (Material)_materials[i].Copy();
                    copy.name = _materials[i].name + " (Instance)";
                    _instances.Add(copy);
                    _materials[i] = copy;
                }
                return (Material[])_materials.Clone();
            }
            set { _materials = (Material[])value.Clone(); }
        }

        /// <summary>The box around a unit mesh at the object's position and scale.</summary>
        public Bounds bounds
        {
            get
            {
                var scale = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Mathf.Abs(scale.x), Mathf.Abs(scale.y), Mathf.Abs(scale.z)));
            }
        }

        internal override void Cloned()
        {
            _instances = new HashSet<Material>();
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Material : Object
    {
        internal Material()
        {
        }

        public Color color { get; set; } = Color.white;

        public Texture mainTexture { get; set; }

        /// <summary>The stand-in's materials have the colour and the main texture.</summary>
        public bool HasProperty(string propertyName)
        {
            return propertyName == "_Color" || propertyName == "_MainTex";
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Mesh : Object
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;

        public Color color { get; set; } = Color.white;
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }
}
