/*
 * Sets the four material slots of a blocked object's renderer from a border description. First it
 * fills all four slots with the material at index 4 of Helper.GetBordersMaterials(). Then it
 * replaces slot 0, 1, 2 or 3 with the material of the same index when Left, Top, Right or Bottom
 * is set. Each step re-reads renderer.materials and copies the other three slots from it, so
 * earlier replacements survive. For example, with Left and Bottom set, the slots end up as
 * materials 0, 4, 4, 3.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.State.Classes.Border
{
    public class StateBorder0000 : IStateBorder
    {
        private readonly PuzzleGameObject _blockedObstacle;

        public StateBorder0000(PuzzleGameObject blockedObstacle)
        {
            _blockedObstacle = blockedObstacle;
        }
      
        public void ApplyMode(Shared.BorderStructure border)
        {
            var renderObject        = _blockedObstacle.renderer.materials;
            var myMaterial          = Resources.Load(Helper.GetBordersMaterials()[4]) as Material;
            // The renderer now has exactly four slots, which the index-based copies below rely on.
            _blockedObstacle.renderer.materials = new[] { myMaterial, myMaterial, myMaterial, myMaterial };
            // This re-read replaces the value taken before the reset, so renderObject holds the
            // four-slot array.
            renderObject = _blockedObstacle.renderer.materials;

            if (border.Left)
            {
                myMaterial = Resources.Load(Helper.GetBordersMaterials()[0]) as Material;
                _blockedObstacle.renderer.materials = new[] { myMaterial, renderObject[1], renderObject[2], renderObject[3] };
            }

            // This is read again after the Left step so that the Top step keeps a material set for
            // Left.
            renderObject    = _blockedObstacle.renderer.materials;
            if (border.Top)
            {
                myMaterial = Resources.Load(Helper.GetBordersMaterials()[1]) as Material;
                _blockedObstacle.renderer.materials = new[] { renderObject[0], myMaterial, renderObject[2], renderObject[3] };
            }

            renderObject = _blockedObstacle.renderer.materials;
            if (border.Right)
            {
                myMaterial = Resources.Load(Helper.GetBordersMaterials()[2]) as Material;
                _blockedObstacle.renderer.materials = new[] { renderObject[0], renderObject[1], myMaterial, renderObject[3] };
            }

            renderObject = _blockedObstacle.renderer.materials;
            if (border.Bottom)
            {
                myMaterial = Resources.Load(Helper.GetBordersMaterials()[3]) as Material;
                _blockedObstacle.renderer.materials = new[] { renderObject[0], renderObject[1], renderObject[2], myMaterial };
            }
        }
    }
}
