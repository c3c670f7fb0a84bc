/*
 * Restores an object's state in place from a JSONObject, the inverse of ConvertToJSON.
 */
namespace Assets.Scripts.Interfaces
{
    public interface IJsonRestorable
    {
        void UpdateFromJSON(JSONObject obj);
    }
}
