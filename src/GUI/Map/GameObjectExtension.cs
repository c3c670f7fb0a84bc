/*
 * Name-based lookups and collider toggling over a GameObject and its descendants; Unity's
 * GetComponentsInChildren includes the object itself and skips inactive children.
 */
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.GUI.Map
{
    public static class GameObjectExtension
    {
        public static T[] GetComponentsByTypeAndNamePart<T>(this GameObject obj, string namepart) where T : Component
        {
            // Substring match, case-sensitive; returns an empty array when nothing matches.
            T[] results = obj.GetComponentsInChildren<T>().Where(s => s.name.Contains(namepart)).ToArray();
            return results;
        }

        public static void SetColliderStateInAllChildren(this GameObject obj, bool colliderState)
        {
            foreach (BoxCollider comp in obj.GetComponentsInChildren<BoxCollider>())
            {
                comp.enabled = colliderState;
            }
        }

        public static T GetComponentByTypeAndName<T>(this GameObject obj, string name) where T : Component
        {
            // Exact name match; the first match in hierarchy order wins, and null is returned when
            // there is none.
            T result = obj.GetComponentsInChildren<T>().FirstOrDefault(f => f.name.Equals(name));
            return result;
        }
    }
}
