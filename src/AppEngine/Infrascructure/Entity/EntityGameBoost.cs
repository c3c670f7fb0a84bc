/*
 * Entity for a game boost that carries only its object type, set at construction and changeable
 * through the property.
 */
using Assets.Scripts.AppEngine.Infrascructure.Items;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    public partial class EntityGameBoost : BaseInfrastractureEntity , IGameBoostInfo
    {
        #region Constructors

        public EntityGameBoost(ObjectTypeEnum objectType)
        {
            ObjectType = objectType;
        }

        #endregion

        #region Implementation of IGameBoostInfo

        public ObjectTypeEnum ObjectType { get; set; }

        #endregion
    }
}
