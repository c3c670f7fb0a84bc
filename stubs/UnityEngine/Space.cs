/*
 * Stand-in for Unity's Space: the axes a rotation is about.
 */
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
