/*
 * Two-way JSONObject contract: export through ConvertToJSON, import through InitFromJSON, which
 * returns a bool result.
 */
namespace Assets.Scripts.Shared
{
    public interface IJSONSupported 
    {
        JSONObject ConvertToJSON();

        bool InitFromJSON(JSONObject obj);
    }
}
