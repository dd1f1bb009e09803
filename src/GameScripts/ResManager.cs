/*
 * Thin static wrappers over Unity object handling: loading by Resources path, instantiating a
 * loaded prefab under an NGUI parent, and destroying scene objects found by name.
 */
using System;
using UnityEngine;


/// <summary>
/// 负责统一资源加载
/// </summary>
public class ResManager
{

    /// <summary>
    /// 从resrouce文件或者ob中加载资源
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static UnityEngine.Object getRes(string name)
    {
        // Returns null when nothing exists at that path under a Resources folder, and callers
        // casting with as then get null as well.
        UnityEngine.Object o = Resources.Load(name);
        return o;
    }

	public static GameObject getRes(string names, GameObject prent){
		UnityEngine.Object o = getRes(names);
		return NGUITools.AddChild(prent,o);
	}

    public static void destroyObjs(string[] list)
    {
        foreach (string name in list)
        {
            destroyObj(name);
        }

    }


    public static void destroyObj(string name)
    {
        
        // GameObject.Find only sees active objects, so an inactive or missing name is skipped
        // without error; Destroy takes effect at the end of the frame.
        GameObject obj = GameObject.Find(name);

        if (obj != null)
        {
            UnityEngine.Object.Destroy(obj);
        }
    }
}
