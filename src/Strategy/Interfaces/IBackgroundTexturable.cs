/*
 * Settable BackgroundTextureEnum value identifying an object's background texture.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Interfaces
{
    public interface IBackgroundTexturable
    {
        BackgroundTextureEnum BackgroundTexture { get; set; }
    }
}
