/*
 * Turns the attached object into a camera that follows t with an offset and a back-and-forth sway.
 * action stops the Animator and sets a fixed rotation, and Update then moves the object every
 * frame until time seconds of real time have passed.
 */
using UnityEngine;

public class StoryCamerFollowHandler : StoryHeroShowBase
{
    public Transform t;
    public Vector3 pos;
    public Vector3 floatPos;
    public Vector3 cameraRot;
    public float time = 0;
    public bool isStart = false;
    private int pre = -1;
    private float now = 0;
    bool isFinish = false;
    float startTime = 0;
    public override void action()
    {
        GetComponent<Animator>().enabled = false;
        GetComponent<Animator>().cullingMode = AnimatorCullingMode.CullUpdateTransforms;
        transform.localRotation = Quaternion.Euler(cameraRot);
        startTime = Time.realtimeSinceStartup;
        isStart = true;
    }

    void Update()
    {
        if (isFinish || !isStart)
        {
            return;
        }
        // realtimeSinceStartup ignores Time.timeScale, so the duration holds even when the game is
        // paused or slowed.
        if (startTime != 0 && (Time.realtimeSinceStartup - startTime) > time)
        {
            isFinish = true;
        }
        // Starting from now 0 and pre -1, now steps one unit per frame down to -7, reverses,
        // climbs to 7 and reverses again.
        if (Mathf.Abs(now) > 6)
        {
            pre *= -1;
        }
        now += 1 * pre;
        transform.position = t.position + pos + floatPos * now;
    }
}
