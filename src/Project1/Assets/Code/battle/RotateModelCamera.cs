/*
 * Attached to a loaded model, it lets touch swipes orbit the touch camera around the model and W/S
 * keys move toward or away from it. While a touch is held, the CameraTouchScript on battleCamera
 * is disabled, then re-enabled on release, so the two scripts do not act on one gesture.
 */
using UnityEngine;

public class RotateModelCamera : MonoBehaviour {

    public CameraTouchScript camTouchSc;
    void Awake()
    {
        camTouchSc = GameObject.Find("battleCamera").GetComponent<CameraTouchScript>();
    }
    /// <summary>
    /// Swipe units per degree of rotation: a swipe of 50 turns 5 degrees.
    /// </summary>
    public float per = 10f;
    public float speed = 0.01f;

    public float ang = 0;
    private Camera cam;
    private Vector3 camLookAtPos;
    void Start()
    {
        cam = EasyTouch.instance.easyTouchCamera;

        camLookAtPos = transform.localPosition;
        cam.transform.LookAt(transform.localPosition);
    }

    private void OnEnable()
    {
        // These are static events, so OnDisable removes each handler again.
        EasyTouch.On_TouchStart += EasyTouch_On_TouchStart;
        EasyTouch.On_TouchUp += EasyTouch_On_TouchUp;
        EasyTouch.On_Swipe += EasyTouch_On_Swipe;
    }

    private void EasyTouch_On_TouchUp(Gesture gesture)
    {
        if (null != camTouchSc)
        {
            camTouchSc.enabled = true;
        }
    }

    private void EasyTouch_On_TouchStart(Gesture gesture)
    {
        if (null != camTouchSc)
        {
            camTouchSc.enabled = false;
        }
    }

    private void OnDisable()
    {
        EasyTouch.On_TouchStart -= EasyTouch_On_TouchStart;
        EasyTouch.On_TouchUp -= EasyTouch_On_TouchUp;
        EasyTouch.On_Swipe -= EasyTouch_On_Swipe;
    }

    private void EasyTouch_On_Swipe(Gesture gesture)
    {
        Vector2 swipe = gesture.swipeVector;

        // The larger swipe axis wins: horizontal swipes orbit around the camera's up axis,
        // vertical ones around its right axis with the sign flipped.
        if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))
        {
            //需绕Y轴旋转
            cam.transform.RotateAround(transform.position, cam.transform.up, swipe.x / per);
        }
        else
        {
            cam.transform.RotateAround(transform.position, cam.transform.right, -swipe.y / per);
        }
    }

    void Update()
    {
        // W and S move a speed fraction of the camera-to-model vector per frame, then LookAt keeps
        // the model centred.
        Vector3 vecA = transform.position - cam.transform.position;
        if (Input.GetKey(KeyCode.W))
        {
            cam.transform.Translate(vecA * speed, Space.World);
        }
        if (Input.GetKey(KeyCode.S))
        {
            cam.transform.Translate(-vecA * speed, Space.World);
        }
        cam.transform.LookAt(transform);
    }
}
