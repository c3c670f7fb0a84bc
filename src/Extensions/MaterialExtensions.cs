/*
 * Reads and sets the alpha of a material's main colour, for fading.
 */
using UnityEngine;

namespace Assets.Scripts.Extensions
{
    public static class MaterialExtensions
    {
        public static float GetAlpha(this Material material)
        {
            return material.color.a;
        }

        public static void ChangeColorAlphaChannel(this Material material, float alpha)
        {
            var color = material.color;
            color.a = alpha;
            material.color = color;
        }
    }
}
