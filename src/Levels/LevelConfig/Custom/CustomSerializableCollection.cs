/*
 * Delegates that map a collection element's key to a description string or a display-name string.
 */
using System;
using Object = System.Object;

namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    public delegate String ExpandableCollectionElementDescriptionProvider(Object key);
    public delegate String ExpandableCollectionElementDisplayNameProvider(Object key);
}
