/*
 * Objects implementing this are torn down explicitly through a single instance-destruction call.
 */
namespace Assets.Scripts.Interfaces
{
    public interface IDestroyable
    {
        void DestroyInstance();
    }
}
