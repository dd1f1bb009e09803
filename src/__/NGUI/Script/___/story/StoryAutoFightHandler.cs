/*
 * Runs a gauge-based auto battle for the story heroes, where each call to fight() is one tick.
 * Every tick adds a hero's speed to its nowSpeedLength. A living hero with MarkNum 0 whose gauge
 * reaches speedBarLength plays Attack, takes attackNum off every living hero of another team, and
 * restarts from 0. The hero list is built once, from StoryCtrl.heros, on the first fight() call.
 */
using System.Collections.Generic;
using UnityEngine;
//剧情流程控制脚本
public class StoryAutoFightHandler:MonoBehaviour{

	public int startIndex = 0;

	int speedBarLength = 0; // 速度条全长的值

	//实际上根据最快的人物的速度来计算的
	int maxSpeed = 0; //初始值值是0即可

	private List<StoryHeroVo> heros;

	public void fight(){
		if(heros == null){
			init();
		}
		foreach(StoryHeroVo vo in heros){
			vo.nowSpeedLength += vo.speed;
			if(vo.nowSpeedLength >= speedBarLength && vo.blood > 0 && vo.MarkNum == 0){
				vo.SendMessage ("playerAnimation","Attack");
				vo.IsAttacking = true;
				foreach(StoryHeroVo toVo in heros){
					if(toVo.team != vo.team  && toVo.blood > 0 && !toVo.IsAttacking)
                    {
                        toVo.blood -= vo.attackNum;
                        toVo.SendMessage("playerAnimation", "Hurt");
					}
				}
				vo.IsAttacking = false;
				vo.nowSpeedLength = 0;
            }
        }
	}

	private void init(){
		heros = new List<StoryHeroVo>();

		foreach(Transform tra in GameObject.Find("StoryCtrl").GetComponent<StoryCtrl>().heros)
		{
			StoryHeroVo sh = tra.GetComponent<StoryHeroVo>();
			if(sh != null){
				heros.Add (sh);
				if(sh.speed > maxSpeed){
					maxSpeed = sh.speed;
					// The bar is 100 times the fastest speed. With speeds 5 and 3 the bar is 500,
					// so the fast hero attacks every 100 ticks and the slow one every 167.
					speedBarLength = maxSpeed * 100;
				}
			}
		}
	}

	public void recAttack(StoryHeroVo hero){
		foreach(StoryHeroVo another in heros){
			if(another.team != hero.team){
				another.blood -= hero.attackNum;
			}
		}
	}

}
