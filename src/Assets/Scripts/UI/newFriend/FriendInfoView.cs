/*
 * Popup with the details of one friend. Start sets the fixed captions. SetInfo fills the name, the
 * friendship level, fight, head, club, level and arena rank. It adds one arena hero item to the
 * grid per InstHero. It then sets the friendship-exp slider from the DictFriendLevel row whose
 * level matches the friend's friendlyLevel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;

public class FriendInfoView : MonoBehaviour {

	public UILabel nameLb;
	public UILabel friendLevelLb;
	public UILabel arenaRankLb;
	public UILabel arenaFightLb;
	public UILabel clubNameLb;
	public UILabel levelLb;
	public UILabel titleLb;
	public UISlider  slider;
	public UILabel sliderValueLb;
	public UITexture head;
	public UIGrid grid;
	public UILabel friend_Lb1;
	public UILabel friend_Lb2;
	public UILabel friend_Lb3;
	public UILabel friend_Lb4;
	// Use this for initialization
	void Start () {
		friend_Lb1.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.lbName_friendRate);
		friend_Lb2.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.fightValue+":");
		friend_Lb3.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.lbName_rank);
		friend_Lb4.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.lbName_clubName);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SetInfo(InstFriend inst,List<InstHero> heroList,string rank){
		titleLb.text=ColorManager.getStrColor("DA9659",CharConfig.Instance.friendInfo2);
		nameLb.text=ColorManager.getStrColor("FFDE00",inst.name);
		for(int a = 0;a<heroList.Count;a++){
			// Each hero gets a new instance of the loaded "MUI/arena/arenaHeroItem" prefab.
			GameObject go = NGUITools.AddChild(grid.gameObject,ResManager.getRes("MUI/arena/arenaHeroItem") as GameObject);
			go.GetComponent<ArenaHeroItem>().SetInfo(heroList[a]);
		}
		grid.Reposition();
		
		friendLevelLb.text=ColorManager.getStrColor("FFDE00",CharConfig.Instance.level+"  "+inst.friendlyLevel);
		// fightValue is parsed as a float and truncated before display.
		arenaFightLb.text=ColorManager.getStrColor("FFDE00",(int)float.Parse(inst.fightValue)+string.Empty);
		head.mainTexture=ResManager.getRes(UrlManager.MainPlayerHead+inst.headPhotoId) as Texture;
		clubNameLb.text=ColorManager.getStrColor("FFDE00",inst.factionName);
		// An empty faction name replaces the club text set just above with friendInfo3.
		if(inst.factionName==string.Empty){
			clubNameLb.text=ColorManager.getStrColor("FFDE00",CharConfig.Instance.friendInfo3);
		}
		levelLb.text=ColorManager.getStrColor("FFFFFF",inst.level);
		// The rank string is parsed as a float and truncated; 0 or below shows friendInfo4
		// instead, e.g. "0" gives friendInfo4 and "15.0" gives 15.
		int rNum = (int)float.Parse(rank);
		if(rNum<=0){
			arenaRankLb.text = ColorManager.getStrColor("FFDE00",CharConfig.Instance.friendInfo4);
		}else{
			arenaRankLb.text=ColorManager.getStrColor("FFDE00",rNum+string.Empty);
		}
		ArrayList friendLevelList = DictManager.findData<DictFriendLevel>(new string[]{"level"},new object[]{inst.friendlyLevel});
		// With no matching level row, the slider and its label keep their previous values.
		if(friendLevelList.Count>0){
			DictFriendLevel dictFriendLevel= friendLevelList[0] as DictFriendLevel;
			// Progress is exp divided by needExp, e.g. 30/120 gives 0.25. The label uses
			// int.Parse, so friendlyExp must be an integer string.
			slider.value = float.Parse(inst.friendlyExp)/dictFriendLevel.needExp;
			sliderValueLb.text=ColorManager.getStrColor("EAE0B5",int.Parse(inst.friendlyExp)+"/"+dictFriendLevel.needExp);
		}
	}
}
