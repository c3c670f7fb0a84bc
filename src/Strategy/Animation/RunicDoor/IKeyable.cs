/*
 * Key-count holder: SetState stores an int, GetState reads it, MaxKeys is settable.
 */
namespace Assets.Scripts.Strategy.Animation.RunicDoor
{
    public interface IKeyable
    {
        void SetState(int keysAmount);

        int GetState();

        int MaxKeys {set;get; }
    }
}
