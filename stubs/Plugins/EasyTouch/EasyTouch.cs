// Stands in for the EasyTouch plug-in: its settings and the touch events callers subscribe to. The host's click on an object is a simple tap on it (touch start, tap, touch up); no drags or swipes are raised.
using System.Collections.Generic;
using UnityEngine;

public class EasyTouch
{
    public delegate void TouchStartHandler(Gesture gesture);
    public delegate void TouchUpHandler(Gesture gesture);
    public delegate void SimpleTapHandler(Gesture gesture);
    public delegate void SwipeHandler(Gesture gesture);
    public delegate void DragStartHandler(Gesture gesture);
    public delegate void DragHandler(Gesture gesture);
    public delegate void DragEndHandler(Gesture gesture);

#pragma warning disable CS0067 // drags and swipes: raised by a device's touch source, which does not exist here
    public static event TouchStartHandler On_TouchStart;
    public static event TouchUpHandler On_TouchUp;
    public static event SimpleTapHandler On_SimpleTap;
    public static event SwipeHandler On_Swipe;
    public static event DragStartHandler On_DragStart;
    public static event DragHandler On_Drag;
    public static event DragEndHandler On_DragEnd;
#pragma warning restore CS0067

    public static readonly EasyTouch instance = new EasyTouch();

    static EasyTouch()
    {
        Player.Tapped += picked =>
        {
            Gesture gesture = new Gesture { pickObject = picked };
            if (On_TouchStart != null) On_TouchStart(gesture);
            if (On_SimpleTap != null) On_SimpleTap(gesture);
            if (On_TouchUp != null) On_TouchUp(gesture);
        };
    }

    public bool enabledNGuiMode;
    public List<Camera> nGUICameras = new List<Camera>();
    public LayerMask nGUILayers;

    Camera camera;
    // the camera touches are cast from: the main camera unless one is set
    public Camera easyTouchCamera
    {
        get { return camera != null ? camera : Camera.main; }
        set { camera = value; }
    }
}
