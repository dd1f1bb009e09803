/*
 * Rotates a camera around the world Y axis while the user drags with EasyTouch, then lets it coast
 * to a stop after release. Start routes EasyTouch input through every NGUI camera, and
 * OnEnable/OnDisable attach and detach the three drag handlers. The working yaw is kept in the
 * shared GlobalDataManager.targetAngle. Drag start seeds it from the camera, drags and LateUpdate
 * change it, and JudgeBounds blocks any rotation once it reaches min or max.
 */
using UnityEngine;

public class CameraDragRotate : MonoBehaviour
{		
	public Transform camTran;
	public float max=180;
	public float min=0;
	public float angle=3;
	public float angle2=2;
	public float speed=3;

	float damping;
	float dampAngle;
	bool dampMoving;

	void Start(){
		EasyTouch.instance.enabledNGuiMode=true;
		foreach(var item in UICamera.list){
			if(!EasyTouch.instance.nGUICameras.Contains(item.camera)){
				EasyTouch.instance.nGUICameras.Add(item.camera);
			}
		}
		EasyTouch.instance.nGUILayers=1<<LayerMask.NameToLayer("NGUI");
	}
	
	void OnEnable() {
		EasyTouch.On_DragStart +=new EasyTouch.DragStartHandler(EasyTouch_On_DragStart);
		EasyTouch.On_Drag +=new EasyTouch.DragHandler(EasyTouch_On_Drag);
		EasyTouch.On_DragEnd +=new EasyTouch.DragEndHandler(EasyTouch_On_DragEnd);
	}
	
	void OnDisable() {
		EasyTouch.On_DragStart -=new EasyTouch.DragStartHandler(EasyTouch_On_DragStart);
		EasyTouch.On_Drag -=new EasyTouch.DragHandler(EasyTouch_On_Drag);
		EasyTouch.On_DragEnd -=new EasyTouch.DragEndHandler(EasyTouch_On_DragEnd);
	}
	void EasyTouch_On_Drag (Gesture gesture)
	{
		// The horizontal mouse axis times angle gives the yaw change for each drag event; with
		// angle 3 and axis 0.5 the target drops by 1.5 degrees.
		float axis = Input.GetAxis("Mouse X");
		GlobalDataManager.targetAngle -= angle*axis;
		if (JudgeBounds())
			return;
		camTran.rotation=Quaternion.Euler(0,GlobalDataManager.targetAngle,0);
	}
	
	void EasyTouch_On_DragStart (Gesture gesture)
	{
		// eulerAngles.y comes back in the 0 to 360 range, so with the defaults a camera sitting at
		// 0 is already at min.
		GlobalDataManager.targetAngle=camTran.rotation.eulerAngles.y;
	}
	
	void EasyTouch_On_DragEnd (Gesture gesture)
	{
		float axis = Input.GetAxis("Mouse X");
		// damping starts at |speed*axis| and LateUpdate takes deltaTime off it each frame until it
		// is 0.2 or less; speed 3 and axis 0.4 give 1.2, about one second of glide.
		damping=Mathf.Abs(speed*axis);
		dampAngle=angle2*axis;
		dampMoving=true;
	}
	
	void LateUpdate(){
		if(dampMoving){
			// Leaving the bounds ends the glide for good instead of just skipping a frame.
			if (JudgeBounds()){
				dampMoving=false;
				return;
			}
			if(damping>0.2f){
				damping-=Time.deltaTime;
				// Each frame steps back from the camera's own yaw by dampAngle*damping, so the
				// step shrinks as damping decays.
				GlobalDataManager.targetAngle=camTran.rotation.eulerAngles.y-dampAngle*damping;
				if (JudgeBounds())
					return;
				camTran.rotation=Quaternion.Euler(0,GlobalDataManager.targetAngle,0);
			}else{
				dampMoving=false;
			}
		}
	}
	
	bool JudgeBounds(){
		if (GlobalDataManager.targetAngle >= max || GlobalDataManager.targetAngle <= min){
			return true;
		}
		return false;
	}
}
