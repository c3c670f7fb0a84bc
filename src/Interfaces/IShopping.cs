/*
 * Lets store purchases raise the hero's health by a given amount.
 */
namespace Assets.Scripts.Interfaces
{
    public interface IShopping
    {
        void IncreaseHeroHealth(int value);
    }
}
