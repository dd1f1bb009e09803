/*
 * Walks the object through the waypoints in targetPosList in order. AfterStart schedules
 * DelayMoveHandler, which activates the object and starts ResetInitData. That coroutine aims at
 * waypoint curIndex, waiting 2 seconds first on waypoint 0, then sets startRotate. Update turns
 * the object toward the waypoint and then hands movement to the NavMeshAgent added in Start. On
 * arrival it advances curIndex and repeats, and past the last waypoint the object is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterMove : MonoBehaviour {
	
	
	
	[System.NonSerialized]
	public List<Vector3> targetPosList = new List<Vector3>();
		
	public int curIndex;
	
	[System.NonSerialized]
	public int routeIndex;
	
	[System.NonSerialized]
	public int placeIndex;
	
	bool startMove ;
	
	bool startRotate;
	
	public float rotateSpeed = 6;
	
	Vector3 targetposition ;
	
	Animation ani ;
	
	Quaternion qua;
	
	NavMeshAgent agent;
	
	void OnEnable()
	{
		curIndex = 0;
	}
	
	// Use this for initialization
	void Start () 
	{
		
		ani = GetComponent<Animation>();
		
		agent = gameObject.AddComponent<NavMeshAgent>();
		
	}
	
	public void AfterStart(int delayTime = 0)
	{
		Invoke("DelayMoveHandler" ,delayTime);
	}
	
	void DelayMoveHandler()
	{
		if(gameObject.activeInHierarchy.Equals(false))
		{
			gameObject.SetActive(true);
		}
		StartCoroutine(ResetInitData());
	}
	
	IEnumerator ResetInitData()
	{
		targetposition = targetPosList[curIndex];
		
		// The direction ignores the object's height by zeroing its y.
		Vector3 dir = targetposition - new Vector3(transform.position.x,0,transform.position.z);
		
		qua = Quaternion.LookRotation(dir);
		
		if(curIndex == 0)
		{
			yield return new WaitForSeconds(2);
		}
		
		startRotate = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(startRotate == true)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, qua, Time.deltaTime*rotateSpeed);
			
			if(Mathf.Approximately(Quaternion.Angle(transform.rotation, qua),0))
			{
				startRotate = false;
				startMove = true;
				agent.enabled = true;
				agent.destination = targetposition;
			}
			
		}
		if(startMove)
		{
			SendMessage("playerAnimation", "Run");
			
			// This is the horizontal distance, and arrival is only checked once the object is
			// within 1 unit.
			float dis = Mathf.Abs(Vector3.Distance(new Vector3(transform.position.x, 0 , transform.position.z), targetposition));
			
			if(dis > 1)
			{
				return;
			}
			
			if(agent.remainingDistance == 0 || dis <= 0.5f)
			{
				if(curIndex <= targetPosList.Count - 1)
				{
					curIndex ++;
					// With 3 waypoints, index 2 becomes 3 here, so the object is destroyed.
					if(curIndex > targetPosList.Count - 1)
					{
						Destroy(gameObject);
						return;
					}
					StartCoroutine(ResetInitData());
				}
				startMove = false;
			}
		}
	}
}
