/*
 * Pans this transform on the x-z plane from EasyTouch drags, keeping localPosition within the
 * Bound fields, then lets it glide on after release. On_DragStart clears draging. Each On_Drag
 * feeds negated mouse axes into WMapDraging, which moves and clamps the position and saves the
 * step in tempDir. On_DragEnd turns that step into the inertia that LateUpdate plays out.
 */
using UnityEngine;

public class CamerDragScopeManager : MonoBehaviour {
	
	public bool draging;
	
	private Vector3 tempDir ;
	
	private Transform tr ;
	
	public float speed = 0.3f;
	
	public float farForce = 1;
	
	public float BoundTop = 11;
	
	public float BoundBottom = -5.5f ;
	
	public float BoundLeft = 1;
	
	public float BoundRight = 17 ;
	
	
	void Start ()
	{
		
		tr = transform;
		
		// Scales speed to a 1024-pixel-wide screen, so at 2048 pixels 0.3 becomes 0.15.
		speed = speed /(Screen.width*1f/1024f); 
		
		EasyTouch.instance.enabledNGuiMode = true;
		
		foreach(UICamera uic in UICamera.list)
		{
			if(!EasyTouch.instance.nGUICameras.Contains(uic.camera))
			{
				EasyTouch.instance.nGUICameras.Add(uic.camera);
			}
		}
		EasyTouch.instance.nGUILayers = 1 << LayerMask.NameToLayer("NGUI");
	}
	
	/// <summary>
	/// Only a move above 0.2 on either axis counts as a drag; once set, draging stays true until
	/// the next On_DragStart.
	/// </summary>
	public bool JudgeIsDrag(float horizontal, float vertical)
	{
		if(Mathf.Abs(horizontal) > 0.2f || Mathf.Abs(vertical) > 0.2f)
		{
			draging = true;
			return true;
		}
		
		return false;
	}
	
	public bool JudgeBoundary()
	{
		if(tr.localPosition.x < BoundLeft || tr.localPosition.x > BoundRight ||
		   tr.localPosition.z < BoundBottom || tr.localPosition.z > BoundTop)
		{
			return false;
		}
		return true;
	}
	
	public void WMapDraging(float horizontal, float vertical)
	{
		// Small moves only record tempDir, without farForce, and leave the position alone.
		if(!JudgeIsDrag(horizontal, vertical))
		{
			tempDir = new Vector3(horizontal,0 , vertical)*speed ;
			return;
		}
		
		// An axis that would push further past an edge already crossed is zeroed, so the other
		// axis can still move.
		if( 
		   (horizontal >0 && tr.localPosition.x > BoundRight )
		   || (horizontal <0 && tr.localPosition.x < BoundLeft))
		{
			horizontal = 0;
		}
		
		if( (vertical <0 && tr.localPosition.z < BoundBottom)
		   || (vertical >0 && tr.localPosition.z > BoundTop))
		{
			vertical= 0;
		}
		
		tempDir = new Vector3(horizontal,0 , vertical)*speed*farForce ;
		
		Vector3 curPos = tr.localPosition+tempDir ;
		
		if(curPos.x < BoundLeft)
		{
			curPos.x = BoundLeft;
		}
		if(curPos.x > BoundRight)
		{
			curPos.x = BoundRight;
		}
		if(curPos.z > BoundTop)
		{
			curPos.z = BoundTop;
		}
		if(curPos.z < BoundBottom)
		{
			curPos.z = BoundBottom;
		}
		tr.localPosition = curPos;
	}
	
	bool inertiaMove = false;
	
	Vector3 targDir;
	
	float speed1 ;
	
	/// <summary>
	/// Each frame moves by targDir times speed1, and speed1 drops by 1 per second. With speed 0.3
	/// and farForce 1, speed1 starts at 1.2 and stops near 0.2 after about a second. Inertia also
	/// stops once the position is out of bounds.
	/// </summary>
	void LateUpdate()
	{
		if(!inertiaMove) 
			return ;
		if(!JudgeBoundary())
		{
			inertiaMove = false;
			return;
		}
		if(speed1>0.2f)
		{
			speed1-=1.0f*Time.deltaTime ; 
			Vector3 curPos = tr.localPosition+targDir*speed1 ;
			
			
			if(curPos.x < BoundLeft)
			{
				curPos.x = BoundLeft;
			}
			if(curPos.x > BoundRight)
			{
				curPos.x = BoundRight;
			}
			if(curPos.z > BoundTop)
			{
				curPos.z = BoundTop;
			}
			if(curPos.z < BoundBottom)
			{
				curPos.z = BoundBottom;
			}
			tr.localPosition = curPos;
		}
		else
		{
			inertiaMove = false;
		}
	}
	
	
	void On_DragEnd(Gesture gesture)
	{
		
		if(draging)
		{
			targDir = tempDir;
			speed1 = speed*farForce*4;
			inertiaMove = true;
		}
	}
	
	void On_DragStart(Gesture gesture)
	{
		draging = false;
	}
	
	void On_Drag(Gesture gesture)
	{
		if(Input.touchCount > 1)
		{
			
		}
		else
		{
		    float horizontal = -Input.GetAxis("Mouse X");
		    float vertical = -Input.GetAxis("Mouse Y");
		    WMapDraging(horizontal, vertical);
		}
	}
	
	
	void OnEnable()
	{
		EasyTouch.On_Drag += On_Drag;
		EasyTouch.On_DragStart += On_DragStart ;
		EasyTouch.On_DragEnd += On_DragEnd ;
	}
	void OnDisable()
	{
		UnsubscribeEvent();
	}
	void OnDestroy()
	{
		UnsubscribeEvent();
	}

	void UnsubscribeEvent ()
	{
		EasyTouch.On_Drag -= On_Drag;
		EasyTouch.On_DragStart -= On_DragStart ;
		EasyTouch.On_DragEnd -= On_DragEnd ;
	}
}
