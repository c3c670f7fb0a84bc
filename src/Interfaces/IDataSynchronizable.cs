/*
 * Marks an object that exposes a synchronizer for exchanging its data with the server.
 */
using Assets.Scripts.Server.Interfaces;

namespace Assets.Scripts.Interfaces
{
    public interface IDataSynchronizable
    {
        IDataSynchronizer Synchronizer { get; }
    }
}
