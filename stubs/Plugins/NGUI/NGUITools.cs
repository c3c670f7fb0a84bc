/*
 * Stand-in for the NGUI plug-in: NGUITools, the helpers that add a view under a parent, switch objects
 * on and off and destroy them.
 */
using UnityEngine;

public static class NGUITools
{
    /// <summary>Instantiates the prefab under the parent, keeping its local position, rotation and scale, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = (GameObject)Object.Instantiate(prefab);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }

    /// <summary>Detaches a game object from its parent at once, so it leaves the hierarchy, and destroys it at the end of the frame.</summary>
    public static void Destroy(Object obj)
    {
        if (!obj) return;
        var go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj) Object.DestroyImmediate(obj);
    }
}
