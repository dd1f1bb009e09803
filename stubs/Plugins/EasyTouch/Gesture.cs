// Stands in for EasyTouch's Gesture: what a touch event reports.
using UnityEngine;

public class Gesture
{
    public Vector2 position;
    public Vector2 swipeVector;
    public GameObject pickObject;

    // the touch's screen position put into the world by the touch camera, at the given distance from it
    public Vector3 GetTouchToWordlPoint(float z)
    {
        return EasyTouch.instance.easyTouchCamera.ScreenToWorldPoint(new Vector3(position.x, position.y, z));
    }
}
