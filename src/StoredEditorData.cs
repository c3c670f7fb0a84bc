/*
 * A ScriptableObject asset storing mobile pixel density, resolution and scale factor.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public class StoredEditorData : ScriptableObject
    {
        public float mobilePPI;
        public Vector2 mobileRes;
        public float scaleFactor;
    }
}
