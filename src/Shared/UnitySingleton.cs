/*
 * Base of components that exist once: Instance finds the one in the scene, or creates it on a new
 * GameObject named after the type.
 */
using UnityEngine;

namespace Assets.Scripts.Shared
{
    public abstract class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return _instance;
            }
        }
    }
}
