/*
 * Update driver on a GameObject of its own: each frame it calls CustomUpdate on the components
 * registered with it, in the order they were added, unless updating is closed. It is closed until
 * its owner opens it. It also runs coroutines for callers that are not MonoBehaviours.
 */
using System.Collections.Generic;

using Assets.Scripts.Interfaces;

using UnityEngine;

namespace Assets.Scripts.Game.Managers
{
    public class UpdateManager : MonoBehaviour, IUpdateManager
    {
        private readonly List<ICustomUpdatable> _updatableComponents = new List<ICustomUpdatable>();
        private bool _isClosedUpdate = true;

        public bool IsClosedUpdate
        {
            get { return _isClosedUpdate; }
            set { _isClosedUpdate = value; }
        }

        public GameObject GameObject
        {
            get { return gameObject; }
        }

        public void AddUpdatableComponent(ICustomUpdatable customUpdatable)
        {
            _updatableComponents.Add(customUpdatable);
        }

        private void Update()
        {
            if (_isClosedUpdate)
            {
                return;
            }
            for (int i = 0; i < _updatableComponents.Count; i++)
            {
                _updatableComponents[i].CustomUpdate();
            }
        }
    }
}
