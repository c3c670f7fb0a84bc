/*
 * Collects the string keys for first-launch flags, sound and music state, gear and hero storage,
 * the current hero and the last Fb id, so every reader and writer uses one spelling.
 */
namespace Assets.Scripts.Configuration
{ 
	public class PPConst 
	{
		public const string IsFirstTimeGameLaunched = "has_played";
		public const string IsFirstTimeLevelUp = "was_levelup";
		public const string IsFirstTimeMapSceneLoadedAfterAppStart = "is_mapscene_waasloaded";
		public const string SoundStateKeyName = "sound";
		public const string MusicStateKeyName = "music";

		public const string RepositoryGearPlayerKeyName = "p_gear_storage";
		public const string RepositoryHeroKeyName = "hero_storage";
		public const string CurrentHeroKeyName = "current_hero";
		
		public const string LastFbIdkeyName = "last_fbid";
	}
}
