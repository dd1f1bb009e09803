/*
 * Shows outlineGo while a touch that picked this model is held, and opens the function given by
 * functionId on a simple tap; EasyTouch's static events are subscribed in OnEnable and
 * unsubscribed on disable or destroy.
 */
using UnityEngine;
using Y4;

public class ModelClickCtrl : MonoBehaviour
{
	public int functionId;
	public GameObject outlineGo;

    void OnEnable()
    {
        EasyTouch.On_TouchStart += EasyTouch_On_TouchStart;
        EasyTouch.On_TouchUp += EasyTouch_On_TouchUp;
        EasyTouch.On_SimpleTap += EasyTouch_On_SimpleTap;
    }

    void OnDisable()
    {
        OnRemoveEvent();
    }

    void OnDestroy()
    {
        OnRemoveEvent();
    }
    /// <summary>
    /// Running this again on destroy after disable does no harm, because removing a handler that is
    /// no longer attached does nothing.
    /// </summary>
    private void OnRemoveEvent()
    {
        EasyTouch.On_TouchStart -= EasyTouch_On_TouchStart;
        EasyTouch.On_TouchUp -= EasyTouch_On_TouchUp;
        EasyTouch.On_SimpleTap -= EasyTouch_On_SimpleTap;
    }

    void EasyTouch_On_TouchUp(Gesture gesture)
    {
		if (gesture.pickObject == gameObject) {
			outlineGo.SetActive (false);
		}
    }

    void EasyTouch_On_TouchStart(Gesture gesture)
    {
		
		if (gesture.pickObject == gameObject) {
			outlineGo.SetActive (true);
		}
    }
    void EasyTouch_On_SimpleTap(Gesture gesture)
    {
		// When UICamera reports a hovered object, the tap is ignored, so tapping UI over the model
		// does not open the function.
		if (gesture.pickObject == gameObject && UICamera.hoveredObject == null) {
			FunctionManager.open (functionId);
		}
    }
}
