/*
 * Moves the attached camera through configured points with iTween, plays a named Animator state,
 * or both, when action runs. When the tween ends, iTween calls moveFinish by name, which sets an
 * optional fixed rotation and then calls base.action.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryCameraHandler : StoryHeroShowBase
{
    public string playName;
    public List<Vector3> paths;
    public float time;
    public Transform lookAtObj;
    public Vector3 cameraRot;

    public override void action()
    {

        GetComponent<Animator>().cullingMode = AnimatorCullingMode.CullUpdateTransforms;
        cameraMove();

    }
    private void cameraMove()
    {
        if (paths != null && paths.Count > 0)
        {
            // The Animator is turned off so it does not also drive the transform during the tween;
            // a non-empty playName turns it back on below.
            GetComponent<Animator>().enabled = false;
            Hashtable table = new Hashtable();
            table.Add("time", time);
            table.Add("oncomplete", "moveFinish");
            table.Add("easetype", iTween.EaseType.linear);
            if (paths.Count == 1)
            {
                table.Add("position", paths[0]);
            }
            else
            {
                table.Add("path", paths.ToArray());
            }
            if (lookAtObj != null)
            {
                table.Add("looktarget", lookAtObj);
            }
            iTween.MoveTo(gameObject, table);
        }
        if (playName != null && playName != string.Empty)
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<Animator>().cullingMode = AnimatorCullingMode.AlwaysAnimate;
            GetComponent<Animator>().Play(playName);
        }
    }
    private void moveFinish()
    {
        // An all-zero cameraRot counts as unset, so the rotation left by the move or the look
        // target stays.
        if (cameraRot.x != 0 || cameraRot.y != 0 || cameraRot.z != 0)
        {
            transform.localRotation = Quaternion.Euler(cameraRot);
        }
        base.action();
    }
}
