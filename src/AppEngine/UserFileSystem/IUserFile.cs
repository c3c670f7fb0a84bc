/*
 * Key-value persistence contract: typed set and get pairs for strings, floats, ints, flags and
 * JSONObject, key checks, deletion, and Save.
 */
namespace Assets.Scripts.AppEngine.UserFileSystem
{
	public interface IUserFile
	{
		void SetString(string keyName, string data);
		
		string GetString(string keyName);
		
		/// <summary>
		/// Each defaultData overload lets the caller choose the fallback for a missing key.
		/// </summary>
		string GetString(string keyName, string defaultData);
		
		void SetFloat(string keyName, float data);
		
		float GetFloat(string keyName);
		
		float GetFloat(string keyName, float defaultData);
		
		void SetInt(string keyName, int data);
		
		int GetInt(string keyName);
		
		int GetInt(string keyName, int defaultData);
		
		void SetBoolean(string keyName, bool data);
		
		bool GetBoolean(string keyName);
		
		bool GetBoolean( string keyName, bool defaultData );

		void SetJSONObject(string keyName, JSONObject data);
		/// <summary>
		/// JSONObject has no overload taking a default.
		/// </summary>
		JSONObject GetJSONObject(string keyName);
		
		bool HasKey( string keyName );
		
		void Save();
		
		void DeleteAll();
		
		void Delete( string keyName );
	}
}
