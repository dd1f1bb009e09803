/*
 * Spawns a loaded resource at a fixed position when the story reaches this step, optionally under
 * a named parent and with a lifetime, then continues through the base action.
 */
using UnityEngine;

public class StoryAddObj : StoryHeroShowBase
{
    public string objName;
    public string parentName;
    public Vector3 initPos;
    public float time;

    public override void action()
    {
        Object res = ResManager.getRes(objName);
        if (res != null)
        {
            GameObject obj = Object.Instantiate(res) as GameObject;
            // The object is named after the last path segment, so "a/b/fx" becomes "fx", and a
            // path without '/' keeps its full name.
            obj.name = objName.Substring(objName.LastIndexOf('/') + 1);
            if (parentName != null && parentName != string.Empty)
            {
                obj.transform.parent = GameObject.Find(parentName).transform;
            }
            obj.transform.position = initPos;
            // A time of zero keeps the object for good.
            if (time != 0)
            {
                Destroy(obj, time);
            }
        }
        base.action();
    }
}
