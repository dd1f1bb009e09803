/*
 * Destroys the object found by objName, if any, then continues with the base story jump.
 */
using UnityEngine;

public class StoryRemoveThingHandler : StoryHeroShowBase
{
    public string objName;
    public override void action()
    {
        GameObject obj = GameObject.Find(objName);
        if (obj != null)
        {
            Destroy(obj);
        }
        base.action();
        
    }
}
