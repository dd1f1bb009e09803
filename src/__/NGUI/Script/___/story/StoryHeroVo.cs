/*
 * Holds one story hero's stats and drives its battle presentation. StoryAutoFightHandler reads and
 * changes the stats, and each Update turns blood into either a one-time death sequence or a
 * refreshed health bar. UI objects such as the health bar, skill name and floating text are kept
 * over the hero. To do so, the hero's world position is projected to the screen through
 * StoryLoadInfo.battleCamera and back out through StoryCtrl.NOWUICAMERA into UI space. Animations
 * go out through SendMessage("playerAnimation"), and playEnd/attack pass clip events on to
 * attackHandler.
 */
using UnityEngine;
using System.Collections;

public class StoryHeroVo : MonoBehaviour 
{
	public int maxBlood;
	
	public float blood;
	
	public int power;

    public int team; // 0是我方 != 0 是敌方

	public int heroId;
	
	public int speed;
	
	public int attackNum;
	
	public int star;
	
	public int npcTypeId;
	
	public int rp;
	
	public int level;

	/// <summary> 自己加的属性(速度计量段) </summary>
	public int nowSpeedLength;

    /// <summary> 自己加的属性(标记1) </summary>
    public int MarkNum { get; set; }

    /// <summary> 自己加的属性(是否在攻击中) </summary>
    public bool IsAttacking { get; set; }

	public IStoryAttack attackHandler;

	//血量条
	private GameObject hpBar;
	
	/// <summary>
	/// Set on the first frame blood is at or below 0, so the death sound and animation run once and
	/// the health bar stops updating.
	/// </summary>
	private bool playDead = false;

	//技能名称对象
	private GameObject skillNameObj;
	
	void Update(){
		if(blood <= 0 && !playDead){

			Destroy(hpBar);
			playDead = true;
			SendMessage ("playerAnimation","Die");
            // The death sound comes from the DictHero entry whose id matches heroId. If no entry
            // is found, Die_1 is played instead.
            System.Collections.ArrayList list = DictManager.findData<DictHero>(new string[] {"id"}, new object[] { heroId + "" });
            if (list != null && list.Count > 0)
            {
                DictHero hero = (DictHero)list[0];
                SoundManager.play("heroDie/Die_" + hero.deadSoundId, 2);
            }
            else
            {
                SoundManager.play("heroDie/Die_" + 1, 4);
            }
			
		}

		if(!playDead){
			upDateHpMp();
		}

		if(skillNameObj != null){
			// The skill name is kept 1.5 units above the hero's origin.
			Vector3 pos = StoryLoadInfo.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z));
			Vector3 uiposition = StoryCtrl.NOWUICAMERA.ScreenToWorldPoint(pos);
			uiposition.z = 0;
			skillNameObj.transform.position = uiposition;
		}

		if (hpBar != null)
		{
			// Hero 200 has the boss bar at a fixed screen spot, so only its label changes. The
			// percent is truncated to two decimals: blood 1234 of 5000 gives 0.2468 × 10000 =
			// 2468, shown as "24.68%".
			if (heroId == 200)
			{
				UILabel lb = hpBar.GetComponentInChildren<UILabel>();
				float bl = (int)(blood * 1.0f / maxBlood * 10000) / 100.0f;
				lb.text = bl + "%";
			}
			else
			{
				Vector3 pos = StoryLoadInfo.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x , transform.position.y + 1.2f, transform.position.z));
				pos.z = 0;
				Vector3 uiposition = StoryCtrl.NOWUICAMERA.ScreenToWorldPoint(pos);
				// In battle type 21 the bar sits 2 UI units higher.
				if(BattleHandler.battleType == 21)
				{
					uiposition.y += 2f;
				}
				hpBar.transform.position = uiposition;
			}
		}
    }

    public void addSkillName(int skillId, string skillName)
    {
        // Only one label exists at a time. Until Destroy removes it after 1.4 s, further calls do
        // nothing, and after that the null check passes again.
        if (skillNameObj == null)
        {
			skillNameObj  = NGUITools.AddChild (GameObject.Find ("BattleUI"),
			                                    ResManager.getRes ("battle/battleSkillName"));
			skillNameObj.name = heroId + "_skill_" +skillId;
			DictSkill dict = DictManager.getDataById<DictSkill>(skillId + "");
			skillNameObj.GetComponent<UILabel>().text = skillName;
			skillNameObj = skillNameObj;
			Vector3 pos = skillNameObj.transform.position;
			// The label is lifted 180 units above where AddChild placed it.
			skillNameObj.transform.position = new Vector3(pos.x,pos.y + 180f,pos.z);
			Destroy(skillNameObj, 1.4f);
        }
    }

    public void setBuff(int type, float time)
    {
    
		Stack stack = new Stack();
		// Type 1 adds the stun effect and its "xuanyun" text. Type 2 adds the ice effect and
		// freezes the animation. Either effect is destroyed after time seconds, and any other type
		// does nothing.
		switch (type) {
		case 1:
			//在眩晕技能效果上再放一个转圈和昏晕的效果；
			GameObject xuanyun = NGUITools.AddChild (gameObject, ResManager.getRes ("battle/buff/Buff_xuanyun"));
			StartCoroutine(showBuffText("xuanyun"));
			
			Destroy (xuanyun, time);
			break;
		case 2:
			GameObject ice = NGUITools.AddChild (gameObject, ResManager.getRes ("battle/buff/Efc_tongyong_bingdong"));
			//在技能效果上再放一个浅蓝色透明的冰块；
			stack.Push (name);
			StartCoroutine (iceFinish (time));
			Destroy (ice, time);
			break;
		}
    }

	IEnumerator showBuffText(string name)
	{
		// After 0.2 s the texture "battle/buff/<name>" is shown 1.2 units above the hero, scaled
		// up from zero over 0.5 s, and destroyed at 0.6 s.
		yield return new WaitForSeconds(0.2f);
		GameObject buffText = NGUITools.AddChild (GameObject.Find ("BattleUI"), ResManager.getRes ("battle/buffText"));
		UITexture texture = buffText.GetComponentInChildren<UITexture>();
		texture.MakePixelPerfect();
		if(texture != null)
		{
			texture.mainTexture = ResManager.getRes ("battle/buff/" + name) as Texture2D;
		}

		Vector3 pos = StoryLoadInfo.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x , transform.position.y + 1.2f, transform.position.z));
		pos.z = 0;
		Vector3 uiposition = StoryCtrl.NOWUICAMERA.ScreenToWorldPoint(pos);
		buffText.transform.position = uiposition;
		
		iTween.ScaleFrom(buffText, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		
		Destroy (buffText, 0.6f);
	}
	
	IEnumerator iceFinish(float time){
		// After 0.3 s the animation stops, freezing the pose. After a further time seconds, Idle1
		// is requested, which plays only if the hero is still alive.
		yield return new WaitForSeconds (0.3f);
		animation.Stop ();
		yield return new WaitForSeconds (time);
		Play ("Idle1");
	}
	
	void playEnd(){
		// A dead hero sinks 1 unit over 1.7 s, after which iTween calls deadComplete on this
		// object. A living hero reports the end of the clip to attackHandler once, clears it and
		// returns to Idle1.
		if (blood <= 0) {
			Vector3 pos = transform.position;
			pos.y = pos.y - 1f;
			iTween.MoveTo (gameObject, iTween.Hash ("position", pos, "easetype", iTween.EaseType.linear,"oncomplete", "deadComplete",
			                                        "oncompletetarget", gameObject, "time", 1.7f));
		} else {
			if(attackHandler != null){
				attackHandler.havePlayEnd();
				attackHandler = null;
			}
			Play ("Idle1");
		}
	}
	
	void attack(){
		if(attackHandler != null){
			attackHandler.attackHandler();
		}
	}
	
	public void startAttack(){
		if(attackHandler != null){
			attackHandler.attackHandler();
		}
	}
	
	public void Play(string name){
		// Dead heroes ignore new animation requests, so the Die pose is kept.
		if(blood > 0){
			SendMessage ("playerAnimation",name);
		}
	}
	
	public void showText(string text,int size)
	{
		GameObject hurtText = NGUITools.AddChild(GameObject.Find ("BattleUI"),
		                                  ResManager.getRes ("battle/eff/efc_story_wenzidiaoxue"));
		hurtText.GetComponent<UILabel>().fontSize = size;
		hurtText.GetComponent<UILabel>().text = text;

		// The text starts at the hero's projected position. It then scales in from zero over 0.3
		// s, after which FadeOut is called with the text, while it moves toward the point 2 units
		// higher over 1 s. It is destroyed at 0.8 s.
		Vector3 pos = StoryLoadInfo.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x , transform.position.y , transform.position.z));
		pos.z = 0;
		Vector3 uiposition = StoryCtrl.NOWUICAMERA.ScreenToWorldPoint(pos);
		hurtText.transform.position = uiposition;

		pos = StoryLoadInfo.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x , transform.position.y + 2, transform.position.z));
		pos.z = 0;
		uiposition = StoryCtrl.NOWUICAMERA.ScreenToWorldPoint(pos);
		TweenAlpha.Begin (hurtText, 0.1f, 1f);
		iTween.ScaleFrom(hurtText, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.3f , "oncomplete", "FadeOut",
		                                      "oncompletetarget", gameObject,	"oncompleteparams", hurtText, 
		                                      "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo(hurtText, iTween.Hash("time", 1, "position", uiposition));
		
		Destroy (hurtText, 0.8f);
	}
	
	public void showTextBao(string text,int size)
	{
		GameObject hurtText = NGUITools.AddChild(GameObject.Find ("BattleUI"),
		                                      ResManager.getRes ("battle/eff/efc_story_wenzidiaoxue"));
		
		// Apart from the red outline and the size chosen by setHitBao, this matches showText.
		hurtText.GetComponent<UILabel>().effectColor = new Color(255, 0, 0);
		
		hurtText.GetComponent<UILabel>().fontSize = size;
		hurtText.GetComponent<UILabel>().text = text;

		Vector3 pos = StoryLoadInfo.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x , transform.position.y , transform.position.z));
		pos.z = 0;
		Vector3 uiposition = StoryCtrl.NOWUICAMERA.ScreenToWorldPoint(pos);
		hurtText.transform.position = uiposition;
		
		pos = StoryLoadInfo.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x , transform.position.y + 2, transform.position.z));
		pos.z = 0;
		uiposition = StoryCtrl.NOWUICAMERA.ScreenToWorldPoint(pos);
		TweenAlpha.Begin (hurtText, 0.1f, 1f);
		iTween.ScaleFrom(hurtText, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.3f , "oncomplete", "FadeOut",
		                                       "oncompletetarget", gameObject,	"oncompleteparams", hurtText, 
		                                       "easetype", iTween.EaseType.easeOutElastic));
		iTween.MoveTo(hurtText, iTween.Hash("time", 1, "position", uiposition));
		
		Destroy (hurtText, 0.8f);
	}

	public void setHit(string text){
		// The text must parse as a number. A value of 0 shows nothing. A negative value is a heal,
		// so "-50" becomes "[ACFD22]+50". A positive value plays Hurt, so "120" becomes
		// "[ff3830]-120".
		float hurt = float.Parse(text);
		if(hurt == 0){
			return;
		}
		if(hurt < 0){
			text = "[ACFD22]+" + Mathf.Abs(hurt);
		}
		else{
			string h =  "[ffffff]";
            Play("Hurt");
			text = "[ff3830]-" + Mathf.Abs(hurt);
		}
		StartCoroutine(setHitShader());
		showText(text,40);
	}

	public void setHitBao(string text){
		float hurt = float.Parse(text);
		if(hurt == 0){
			return;
		}
		if(hurt < 0){
			text = "[ACFD22]+" + Mathf.Abs(hurt);
		}
		else{
            Play("Hurt");
			// Critical hits show white text at size 55 instead of red at 40, and heals look the
			// same as in setHit.
			text = "[ffffff]-" + Mathf.Abs(hurt);
		}
		StartCoroutine(setHitShader());
		showTextBao(text,55);
	}

	IEnumerator setHitShader(){
		// Every child skinned mesh swaps to the highlight shader for 0.12 s, then to
		// "Mobile/Self-Illumin/Diffuse". Reading .material gives each renderer its own material
		// instance.
		SkinnedMeshRenderer[] sList =  GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach(SkinnedMeshRenderer s in sList)
            s.material.shader = Shader.Find("Hero/HightLight");
		yield return new WaitForSeconds(0.12f);
		foreach(SkinnedMeshRenderer s in sList)
            s.material.shader = Shader.Find("Mobile/Self-Illumin/Diffuse");
	}

	public void upDateHpMp()
	{
		// The bar is created only after a "BattleUI" exists, so earlier calls leave it null and
		// try again on the next frame.
		if (hpBar == null) {
			GameObject battleUI = GameObject.Find ("BattleUI");
			if (battleUI != null) {
				if (heroId != 200) {
					hpBar = NGUITools.AddChild (battleUI, ResManager.getRes ("battle/battle_hp"));
                    // Heroes 5, 14, 7, 18 and 38 use the "battleHHpS" sprite for their health
                    // fill.
                    if (heroId == 5  || heroId == 14 ) {
                        hpBar.transform.Find("HHp").GetComponent<UISprite>().spriteName = "battleHHpS";
                    }else if (heroId == 7 || heroId == 18 || heroId == 38)
                    {
                        hpBar.transform.Find("HHp").GetComponent<UISprite>().spriteName = "battleHHpS";
                    }
				} else {
					hpBar = NGUITools.AddChild (battleUI, ResManager.getRes ("battle/battle_boss_hp"));
					hpBar.transform.localPosition = new Vector3(100,350,0);
				}
			}
		}

		if (hpBar != null) {
			// The fills are ratios: blood 750 of maxBlood 1000 gives 0.75, and power is taken out
			// of 1000, so 400 gives 0.4.
			hpBar.transform.Find ("HHp").GetComponentInChildren<UISlider>().value = ((blood * 1.0f) / maxBlood);
			hpBar.transform.Find ("HNq").GetComponentInChildren<UISlider>().value = ((power * 1.0f) / 1000f);
		}
	}

	public void hurtPlayEnd()
	{
		// Plays Idle1 on the legacy Animation directly, without the blood check that Play applies.
		animation.Play("Idle1");
	}
}
