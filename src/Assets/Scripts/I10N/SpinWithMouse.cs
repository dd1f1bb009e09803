/*
 * Spins target, or this object when target is null, about the y axis while dragged. A click sets
 * Attack and calls PlayAnimation. When target's animation stops, Update switches to Idle1 and
 * calls it again. Each call sends animationName and then a random skill.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Attaching this script to an object will make it able to be spun around by dragging it with the mouse.
/// </summary>

public class SpinWithMouse : MonoBehaviour
{
	public Transform target;
	public float speed = 0.5f;
	
	Transform mTrans;
	int time = 0;
	string animationName = "Idle1";
	
	void Start ()
	{
		mTrans = transform;
		
		UIEventListener.Get(gameObject).onClick = ClickHandler;
	}
	
	void Update()
	{
		
		if(target != null && animationName == "Attack" && target.animation.isPlaying == false)
		{
			
			animationName = "Idle1";
			
			PlayAnimation();
			
			
		}
	
	}
	
	void ClickHandler(GameObject obj)
	{
		animationName = "Attack";
		
		PlayAnimation();
		
		time = 0;
		
	}
	
	void PlayAnimation()
	{
		if(target != null)
		{
			target.SendMessage("playerAnimation", animationName);
			
			// Skill types 5 and 6 and any skill with playPosition 0 are left out; the chosen skill
			// plays as "Skill" plus its type id.
			ArrayList skills = DictManager.findData<DictHeroSkill>(new string[]{"heroId"}, new object[]{target.name});
			
			ArrayList realSkillList = new ArrayList();
			
			for(int i = 0 ; i < skills.Count; i++)
			{
				DictSkill cur = DictManager.getDataById<DictSkill>((skills[i] as DictHeroSkill).skillId+string.Empty);
				
				if(cur.skillTypeId != 5 && cur.skillTypeId != 6 && cur.playPosition != 0)
				{
					realSkillList.Add(cur);
				}
			}
			
			float a = Random.Range(0,realSkillList.Count);
			
			target.SendMessage("playerAnimation", "Skill"+(realSkillList[(int)a] as DictSkill).skillTypeId);
		}
	}
	
	void OnDrag (Vector2 delta) {
			
			// Marks the touch so releasing after a drag does not count as a click.
			UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
		
		if (target != null) 
		{
			// Each pixel of horizontal drag turns -0.5 × speed degrees, so with speed 0.5 a
			// 100-pixel drag turns 25 degrees.
			target.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
		}
		else 
		{
			mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
		}
	}
}
