/*
 * Serializes an object into a JSONObject; IJsonRestorable covers the reverse direction.
 */
namespace Assets.Scripts.Interfaces
{
    public interface IJsonConvertible
    {
        JSONObject ConvertToJSON();
    }
}
