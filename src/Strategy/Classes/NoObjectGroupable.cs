/*
 * A grouping that does nothing: the group always reads as Undefined and assignments to it are
 * discarded, while the object type is stored normally.
 */
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Strategy.Classes
{
    public class NoObjectGroupable : IObjectGroupable
    {
        public ObjectGroupEnum ObjectGroup
        {
            get => ObjectGroupEnum.Undefined;
            set { }
        }

        public ObjectTypeEnum ObjectType { get; set; }
    }
}
