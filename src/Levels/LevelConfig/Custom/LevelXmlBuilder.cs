/*
 * XML builder of one level file (Levels/Level_NNN.EQLevel), whose root is "Level". A type of its
 * own, so that a level and the global specifications cannot be swapped in LevelInfo.LoadFromXml.
 */
namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    public class LevelXmlBuilder : CustomConfigXmlBuilder
    {
        public LevelXmlBuilder(string rootName)
            : base(rootName)
        {
        }
    }
}
