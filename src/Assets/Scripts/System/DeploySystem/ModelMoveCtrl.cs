/*
 * Lets the player drag one hero model during deployment using static EasyTouch gesture events,
 * which are subscribed in OnEnable and removed on disable or destroy. A drag start records the
 * touch-to-model offset and the return position and tells DeploySystem the drag began. Each drag
 * frame moves the model and passes it to DeployCtrl.CrossHandler. The drag end either snaps the
 * model back or asks DeployCtrl to accept the drop, and taps go to DeployCtrl.DownOrUpHandler.
 */
using UnityEngine;

public class ModelMoveCtrl : MonoBehaviour
{
    public int Index;

    /// <summary>
    /// Touch point minus model position at drag start: touch (2,0,0) and model (1.5,0,0) give
    /// (0.5,0,0), so a later touch at (3,0,0) places the model at (2.5,0,0) instead of jumping
    /// under the finger.
    /// </summary>
    Vector3 deltaPos;

    Vector3 originPos;

    [System.NonSerialized]
    public VoInstHero InstHero;

    void Awake()
    {
        originPos = transform.position;
    }

    public void SetInfo(int index, VoInstHero instHero)
    {
        Index = index;
        InstHero = instHero;
    }

    void OnEnable()
    {
        EasyTouch.On_DragStart += EasyTouch_On_DragStart;
        EasyTouch.On_Drag += EasyTouch_On_Drag;
        EasyTouch.On_DragEnd += EasyTouch_On_DragEnd;
        EasyTouch.On_SimpleTap += EasyTouch_On_SimpleTap;
    }

    void EasyTouch_On_SimpleTap(Gesture gesture)
    {
        // Gesture events are static, so every instance hears every gesture; this check keeps only
        // the gestures that picked this model.
        if (gesture.pickObject == gameObject)
        {
            DeployCtrl.Instance.DownOrUpHandler(InstHero, false, false, this, 0);
        }
    }

    void EasyTouch_On_DragEnd(Gesture gesture)
    {
        if (gesture.pickObject == gameObject)
        {
            float distance = Vector3.Distance(transform.position, originPos);
            // A move of 0.4 units or less counts as no move and snaps back without asking
            // DeployCtrl.
            if (distance <= 0.4f)
            {
                transform.position = originPos;
            }
            else
            {
                bool isSucceed = DeployCtrl.Instance.MoveEndHandler(this);
                if (!isSucceed)
                {
                    transform.position = originPos;
                }
            }            

            DeploySystem.Instance.ModelDrag(Index, false);
        }
    }

    void EasyTouch_On_Drag(Gesture gesture)
    {
        if (gesture.pickObject == gameObject)
        {
            Vector3 pos = gesture.GetTouchToWordlPoint(0);
            transform.position = pos - deltaPos;

            DeployCtrl.Instance.CrossHandler(this);
        }
    }

    void EasyTouch_On_DragStart(Gesture gesture)
    {
        if (gesture.pickObject == gameObject)
        {
            Vector3 pos = gesture.GetTouchToWordlPoint(0);
            deltaPos = pos - transform.position;
            originPos = transform.position;

            DeploySystem.Instance.ModelDrag(Index, true);
        }
    }

    void OnDisable()
    {
        RemoveEvents();
    }

    void OnDestroy()
    {
        RemoveEvents();
    }

    void RemoveEvents()
    {
        EasyTouch.On_DragStart -= EasyTouch_On_DragStart;
        EasyTouch.On_Drag -= EasyTouch_On_Drag;
        EasyTouch.On_DragEnd -= EasyTouch_On_DragEnd;
        EasyTouch.On_SimpleTap -= EasyTouch_On_SimpleTap;
    }
}
