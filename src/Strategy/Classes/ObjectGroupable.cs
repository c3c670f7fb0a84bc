/*
 * Holds an object's group and type as plain settable properties, both given at construction;
 * unlike the no-group variant, the group here can be changed later.
 */
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Strategy.Classes
{
    public class ObjectGroupable : IObjectGroupable
    {
        public ObjectGroupable(ObjectGroupEnum objectGroup,
                               ObjectTypeEnum objectType)
        {
            ObjectGroup = objectGroup;
            ObjectType = objectType;
        }

        public ObjectGroupEnum ObjectGroup { get; set; }

        public ObjectTypeEnum ObjectType { get; set; }
    }
}
