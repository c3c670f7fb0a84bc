/*
 * A flash-system piece that runs its own per-frame update when its type is the particle variant.
 * It tears down its flash before the base destroys the GameObject.
 */
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GameObjects.BaseGameObjects
{    
    public class RichFlashSystem : PuzzleGameObject
    {       
        public RichFlashSystem()
        {
        }

        protected void Update()
        {
            // Objects of other types are not updated from here.
            if (ObjectType == ObjectTypeEnum.RichFlashSystemParticle)
            {
                CustomUpdate();    
            }
        }

        public override void DestroyPuzzleObject()
        {
            Configuration.PowerUpFlashable.Destroy();
            base.DestroyPuzzleObject();
        }
    }
}
