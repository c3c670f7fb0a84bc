/*
 * Explicit values start at one, so zero, the default of a field of this type, matches no named
 * member.
 */
namespace Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary
{
    /// <summary>
    /// Типы утилит выпадающих при уничтожении ледяного птицы урoвня Collect2-ColoredSky
    /// </summary>
    public enum ColorCodedReleases : byte
    {
        White = 1,
        Red = 2,
        Blue = 3,
        Green = 4,
        Purple = 5,
    }

}
