/*
 * Tracks integer differences keyed by a type value; AddDiffByType records them and Diffs reads
 * them back.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Interfaces
{
    public interface IDiffCheckable<T>
    {
        Dictionary<T, int> Diffs { get; }
        void AddDiffByType(T typeEnum, int value);
    }
}
