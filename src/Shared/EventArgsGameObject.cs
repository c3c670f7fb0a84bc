/*
 * Event arguments that carry the game object an event happened on.
 */
using System;

using UnityEngine;

namespace Assets.Scripts.Shared
{
    public class EventArgsGameObject : EventArgs
    {
        public GameObject GameObject { get; set; }
    }
}
