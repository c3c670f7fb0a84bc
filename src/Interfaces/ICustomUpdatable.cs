/*
 * Single update hook, CustomUpdate, which IBackScroller also inherits.
 */
namespace Assets.Scripts.Interfaces
{
    public interface ICustomUpdatable
    {
        void CustomUpdate();
    }
}
