/*
 * Central update driver: it registers custom-updatable components, can close updating through
 * IsClosedUpdate, and exposes its host GameObject.
 */
using UnityEngine;

namespace Assets.Scripts.Interfaces
{
    public interface IUpdateManager : ICoroutine
    {
        bool IsClosedUpdate { get; set; }
        void AddUpdatableComponent(ICustomUpdatable customUpdatable);
        GameObject GameObject { get; }
    }
}
