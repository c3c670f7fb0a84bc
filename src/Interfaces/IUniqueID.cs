/*
 * Exposes a Guid identity; IPlayerObjectIdentification builds on it.
 */
using System;

namespace Assets.Scripts.Interfaces
{
    public interface IUniqueID
    {
        Guid ID { get; }
    }
}
