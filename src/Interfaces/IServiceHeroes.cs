/*
 * Gives the hero the player is playing now.
 */
using Assets.Scripts.AppEngine.Infrascructure.Entity;

namespace Assets.Scripts.Interfaces
{
    public interface IServiceHeroes
    {
        IHeroInfo CurrentHero { get; }
    }
}
