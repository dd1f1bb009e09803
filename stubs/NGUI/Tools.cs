// Stands in for the NGUI kit: NGUITools.
using UnityEngine;

public static class NGUITools
{
    // Instantiates the prefab (or a new empty object) under the parent, at its origin, with its layer and the prefab's name
    // (callers find the copies by it: "mainUi", "townUI", "selectLevel", ...).
    public static GameObject AddChild(GameObject parent, UnityEngine.Object prefab)
    {
        GameObject go = prefab != null ? UnityEngine.Object.Instantiate(prefab) as GameObject : null;
        if (go == null) go = new GameObject();
        else go.name = prefab.name;
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }
}
