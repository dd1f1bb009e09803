/*
 * Drives a four-slot carousel of RotateItem panels from EasyTouch drag and tap events. Each item's
 * Index selects a slot in the parallel tables vecList and scaleList. A drag or tap first shifts
 * every item's Index one step around the ring through ChangeIndex, then moves items from their old
 * slot to the new one. While dragging, progress follows finger distance; on release or tap,
 * MoveRemain finishes the move over time. Update swaps panel depths once per move, and touch
 * timing in timeSpan decides whether the drag handlers react at all.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class SwipeCtrl : MonoBehaviour
{
    /// <summary>
    /// Horizontal drag distance, in screen pixels, that counts as a full one-slot move; percent
    /// reaches 1 at this length.
    /// </summary>
    public float swipeLength = 200f;

    /// <summary>
    /// Units per second that MoveRemain uses to turn item 0's remaining distance into an animation
    /// duration.
    /// </summary>
    public float speed = 800f;
    float startX;
    float deltaLen;
    MoveDir targetDir;
    MoveDir curDir;
    bool dirChange;

    /// <summary>
    /// tt is added to MoveRemain's elapsed counter each step and tt1 is the real wait between
    /// steps, so their ratio sets playback speed relative to the computed duration.
    /// </summary>
    public float tt = 0.1f;
    public float tt1 = 0.1f;

    /// <summary>
    /// Slot tables indexed by RotateItem.Index: 0 left, 1 centre at full scale, 2 right, 3 back and
    /// smallest.
    /// </summary>
    List<Vector3> vecList = new List<Vector3>{ new Vector3(-300, 96, 0), new Vector3(0, 20, 0), new Vector3(300, 96, 0), new Vector3(0, 135, 0) };
    List<Vector3> scaleList = new List<Vector3> { new Vector3(0.8f, 0.8f, 1), new Vector3(1, 1, 1), new Vector3(0.8f, 0.8f, 1), new Vector3(0.7f, 0.7f, 1) };
    /// <summary>
    /// startSwipe lets only the first Drag event of a gesture pick the direction and call
    /// ChangeIndex; canChangeDepth lets Update reorder depths once per move.
    /// </summary>
    bool startSwipe = true;
    bool canChangeDepth = true;

    float result;

    public List<RotateItem> itemList = new List<RotateItem>();

    /// <summary>
    /// timeSpan is the gap from the last accepted touch start; drag handlers act only when it is 0
    /// or at least timeLimit.
    /// </summary>
    float time1, lastTime, timeSpan;
    public float timeLimit = 0.3f;

    float percent;
    void OnEnable()
    {
        EasyTouch.On_DragStart += EasyTouch_On_DragStart;
        EasyTouch.On_Drag += EasyTouch_On_Drag;
        EasyTouch.On_DragEnd += EasyTouch_On_DragEnd;
        EasyTouch.On_TouchStart += EasyTouch_On_TouchStart;
        EasyTouch.On_SimpleTap += EasyTouch_On_SimpleTap;
    }

    /// <summary>
    /// Raycasts the GUI layer. A side item is turned to the centre (Index 0 plus one, or Index 2
    /// minus one gives 1), and the centre item enters its level.
    /// </summary>
    void EasyTouch_On_SimpleTap(Gesture gesture)
    {
        Ray ray = EasyTouch.instance.easyTouchCamera.ScreenPointToRay(gesture.position);
        RaycastHit[] hits;
        LayerMask layerMask = 1 << LayerMask.NameToLayer("GUI");
        hits = Physics.RaycastAll(ray, Mathf.Infinity, layerMask.value);
        foreach (RaycastHit hit in hits)
        {
            RotateItem ri = hit.transform.GetComponent<RotateItem>();
            if (ri == null)
            {
                continue;
            }
            if (ri.Index == 0)
            {
                RotateUI(MoveDir.Right);
            }
            else if (ri.Index == 1)
            {
                ri.GetComponent<PveLevel>().OnEnterLevel();
            }
            else if (ri.Index == 2)
            {
                RotateUI(MoveDir.Left);
            }
        }
    }

    /// <summary>
    /// lastTime advances only when the gap reaches timeLimit. Example with 0.3: touches at 1.0 and
    /// 1.1 give timeSpan 0.1, so the drag is ignored; a later touch at 1.4 gives 0.4, measured from
    /// 1.0.
    /// </summary>
    void EasyTouch_On_TouchStart(Gesture gesture)
    {
        if (gesture.pickObject == gameObject)
        {
            time1 = Time.time;

            if (lastTime != 0)
            {
                timeSpan  = time1 - lastTime;
            }

            if (lastTime == 0)
            {
                lastTime = time1;
            }
            else
            {
                if (lastTime == time1)
                {
                    return;
                }
                else
                {
                    if (timeSpan >= timeLimit)
                    {
                        lastTime = time1;
                    }
                }
            }
        }
    }

    void EasyTouch_On_DragStart(Gesture gesture)
    {
        if (timeSpan >= timeLimit || timeSpan == 0)
        {
            dirChange = false;
            startSwipe = true;
            canChangeDepth = true;
            startX = gesture.position.x;
        }
    }

    void EasyTouch_On_DragEnd(Gesture gesture)
    {
        if (timeSpan >= timeLimit || timeSpan == 0)
        {
            StartCoroutine(MoveRemain());
        }
    }

    /// <summary>
    /// Snapshots each item's current position and scale, and takes the duration from item 0's
    /// distance to its target slot. Each step moves every item that fraction of the way; after the
    /// duration, items snap to their exact slots. Example: 200 units at speed 800 gives 0.25, so
    /// with tt 0.1 the steps use percent 0, 0.4 and 0.8, then snap.
    /// </summary>
    IEnumerator MoveRemain()
    {
        foreach(RotateItem item in itemList)
        {
            item.originPos = item.transform.localPosition;
            item.originScale = item.transform.localScale;
            item.SetOldAlpha();
        }
        float needtime = 0;
        float remainneedtime = Vector3.Distance(vecList[itemList[0].Index], itemList[0].transform.localPosition) / speed;
        while (true)
        {
            if (needtime <= remainneedtime)
            {
                percent = needtime / remainneedtime;
                foreach (RotateItem item in itemList)
                {
                    Vector3 pos = item.originPos + (vecList[item.Index] - item.originPos) * percent;
                    Vector3 scale = item.originScale + (scaleList[item.Index] - item.originScale) * percent;
                    // When item 0 already sits in its slot, remainneedtime is 0 and percent is
                    // 0/0, which is NaN; this step is skipped and the next one snaps.
                    if (float.IsNaN(pos.x) || float.IsNaN(pos.y) || float.IsNaN(pos.z) || float.IsNaN(scale.x) || float.IsNaN(scale.y) || float.IsNaN(scale.z))
                    {
                        continue;
                    }

                    item.transform.localPosition = pos;
                    item.transform.localScale = scale;

                    item.SetAlpha(percent);
                }
                needtime += tt;
                yield return new WaitForSeconds(tt1);
            }
            else
            {
                foreach (RotateItem item in itemList)
                {
                    item.transform.localPosition = vecList[item.Index];
                    item.transform.localScale = scaleList[item.Index];
                    item.SetAlpha(1f);
                }
                yield break;
            }
        }
    }

    /// <summary>
    /// The first event sets the direction from the sign of swipeVector.x. Reversing mid-drag sets
    /// dirChange, which freezes tracking until the next drag start. Example: 100 px with
    /// swipeLength 200 puts every item halfway between its oldIndex and Index slots.
    /// </summary>
    void EasyTouch_On_Drag(Gesture gesture)
    {
        if (timeSpan >= timeLimit || timeSpan == 0)
        {
            if (startSwipe)
            {
                startSwipe = false;
                if (gesture.swipeVector.x < 0)
                {
                    targetDir = MoveDir.Left;
                }
                else
                {
                    targetDir = MoveDir.Right;
                }

                ChangeIndex(targetDir);
            }

            if (dirChange)
            {
                return;
            }

            if (gesture.swipeVector.x < 0)
            {
                curDir = MoveDir.Left;
            }
            else if (gesture.swipeVector.x > 0)
            {
                curDir = MoveDir.Right;
            }
            else
            {
                // No horizontal movement in this event, so curDir stays unchanged and nothing
                // moves.
                return;
            }

            if (curDir != targetDir)
            {
                dirChange = true;
                return;
            }
            deltaLen = Mathf.Abs(gesture.position.x - startX);
            if (deltaLen > swipeLength)
            {
                deltaLen = swipeLength;
            }

            percent = deltaLen / swipeLength;
            foreach (RotateItem item in itemList)
            {
                item.transform.localPosition = vecList[item.oldIndex] + (vecList[item.Index] - vecList[item.oldIndex]) * percent;
                item.transform.localScale = scaleList[item.oldIndex] + (scaleList[item.Index] - scaleList[item.oldIndex]) * percent;
                item.SetAlpha(percent);
            }
        }
    }

    void OnDisable()
    {
        EasyTouch.On_DragStart -= EasyTouch_On_DragStart;
        EasyTouch.On_Drag -= EasyTouch_On_Drag;
        EasyTouch.On_DragEnd -= EasyTouch_On_DragEnd;
        EasyTouch.On_TouchStart -= EasyTouch_On_TouchStart;
        EasyTouch.On_SimpleTap -= EasyTouch_On_SimpleTap;
    }

    void Update()
    {
        if (!canChangeDepth)
        {
            return;
        }
        // Fraction of the way item 0 has travelled from its old slot toward its new one. At half,
        // depths are reassigned once: centre 140, sides 130, back 120.
        result = Vector3.Distance(vecList[itemList[0].oldIndex], itemList[0].transform.localPosition) / Vector3.Distance(vecList[itemList[0].oldIndex], vecList[itemList[0].Index]);
        if (result >= 0.5f && canChangeDepth)
        {
            canChangeDepth = false;
            foreach (RotateItem item in itemList)
            {
                if (item.Index == 0 || item.Index == 2)
                {
                    item.panel.depth = 130;
                }
                else if (item.Index == 1)
                {
                    item.panel.depth = 140;
                }

                if (item.Index == 3)
                {
                    item.panel.depth = 120;
                }
            }
        }
    }

    /// <summary>
    /// Left decrements Index with 0 wrapping to 3, Right increments with 3 wrapping to 0; oldIndex
    /// keeps the prior slot for interpolation. Target alpha is then set per slot, and the back
    /// slot's collider is disabled so it cannot be tapped.
    /// </summary>
    void ChangeIndex(MoveDir dir)
    {
        if (dir == MoveDir.Left)
        {
            foreach (RotateItem item in itemList)
            {
                item.oldIndex = item.Index;
                item.Index -= 1;
                if (item.Index < 0)
                {
                    item.Index = 3;
                }
            }
        }
        else
        {
            foreach (RotateItem item in itemList)
            {
                item.oldIndex = item.Index;
                item.Index += 1;
                if (item.Index > 3)
                {
                    item.Index = 0;
                }
            }
        }

        foreach (RotateItem item in itemList)
        {
            BoxCollider boxCollider = item.GetComponent<BoxCollider>();
            boxCollider.enabled = true;
            item.oldAlpha = item.targetAlpha;
            if (item.Index == 0 || item.Index == 2)
            {
                item.targetAlpha = 0.8f;
            }
            else if (item.Index == 1)
            {
                item.targetAlpha = 1f;
            }

            if (item.Index == 3)
            {
                item.targetAlpha = 0.5f;
                boxCollider.enabled = false;
            }
        }
    }

    /// <summary>
    /// Shifts and animates without a drag, re-arming the one-time depth swap in Update.
    /// </summary>
    public void RotateUI(MoveDir dir)
    {
        canChangeDepth = true;
        ChangeIndex(dir);
        StartCoroutine(MoveRemain());
    }
}
