/*
 * Second part of EntityGameBoost: its JSON form, the id and the kind of object, as the gear writes its own.
 */
using System;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    public partial class EntityGameBoost
    {
        private const String JSONStringGUID = "guid";
        private const String JSONStringType = "type";

        public override JSONObject ConvertToJSON()
        {
            JSONObject obj = new JSONObject();

            obj.AddField(JSONStringGUID, ID.ToString());
            obj.AddField(JSONStringType, ObjectType.ToString());

            return obj;
        }
    }
}
