/*
 * Pauses the battle and plays the story dialogue set up for a checkpoint and talk trigger, found
 * by going from sub-checkpoints to their story links to talk records. Found dialogue goes to the
 * guide system, and TalkResult lifts the pause when the guide ends. With no dialogue, a one-time
 * auto-fight guide may run for one checkpoint state; otherwise the pause clears at once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Y4;

public class BattleTalkLogic
{
	public delegate void EventHandler();
	/// <summary>
	/// Raised only after checkpoint dialogue ends, never after the auto-fight guide.
	/// </summary>
	public static event EventHandler thingHandler;

	/// <summary>
	/// Returns true only when checkpoint dialogue was queued; the auto-fight guide case also
	/// returns false.
	/// </summary>
	public static bool ShowBattleTalk(string checkPointId,BattleTalkType type)
	{
		BattleLogic.isPause=true;
		List<string> talkDidalogue=new List<string>();
		List<string> talkFunctions=new List<string>();
		ArrayList heroTalkList=new ArrayList ();
		ArrayList SubCheckPointList = DictManager.findData<DictSubCheckPoint> (new string[]{"checkPointId"}, new object[]{checkPointId});

		ArrayList storyTalkList = new ArrayList();
		for (int i = 0; i < SubCheckPointList.Count; i++) {
			ArrayList keyList = DictManager.findData<DictSubCheckPointStory> (new string[]{"subCheckPointId","talkCondition"}, new object[]{(SubCheckPointList[i] as DictSubCheckPoint).id,type});
			if (keyList.Count > 0) {
				storyTalkList.AddRange (keyList);
			}
		}

		for (int i = 0; i < storyTalkList.Count; i++) {
			// Talk records with no match are skipped, so some story links may add no line.
			DictStoryTalk ds = DictManager.getDataById<DictStoryTalk> ((storyTalkList [i] as DictSubCheckPointStory).talkId + string.Empty);
			if (ds == null) {
				continue;
			}
			// These three lists stay the same length, one entry per talk line, as showGuide takes
			// them side by side.
			talkDidalogue.Add (ds.content + "|" + ds.headPhotoId);
			talkFunctions.Add ("guideTalkPanel/talkBg,0");
			heroTalkList.Add (null);
		}
		if (talkDidalogue.Count < 1) {
			if (GlobalDataManager.player.lastFinishCheckPointId == "10" && BattleHandler.choosePointId == 11 && BattleHandler.battleType == 1 && !GlobalDataManager.isAutoFight && !GlobalDataManager.isSkipGuide) {
				// The key is per user, and the guide sets it to 1, so the guide shows once per
				// user on this device.
				int isguide = UnityEngine.PlayerPrefs.GetInt ("special" + GlobalDataManager.player.userId + "zidong");
				if (isguide != 1) {
					BattleLogic.isPause = true;
					GuideHandler.guideEndHandler += FightingGuideResult;
					List<string>talkDidalogueGuide=new List<string>();
					talkDidalogueGuide.Add (I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.tryAutoFight);
					talkDidalogueGuide.Add (I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.guideTip2);
					talkDidalogueGuide.Add (I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.guideTip3);
					GuideHandler.showGuide (new string[]{ "BattleUI/topRight/zidong,0", "guideTalkPanel/talkBg,0", "guideTalkPanel/talkBg,0" },talkDidalogueGuide.ToArray(),new ArrayList(){null,null,null},0);
					UnityEngine.PlayerPrefs.SetInt ("special" + GlobalDataManager.player.userId + "zidong", 1);
				} else {
					BattleLogic.isPause = false;
				}
			} else {
				BattleLogic.isPause = false;
			}
			return false;
		}
		GuideHandler.guideEndHandler+=TalkResult;
		GuideHandler.showGuide (talkFunctions.ToArray(),talkDidalogue.ToArray(),heroTalkList,0);
		return true;
	}

	static void FightingGuideResult ()
	{
		BattleLogic.isPause = false;

		GuideHandler.guideEndHandler -= FightingGuideResult;
	}

	static void TalkResult()
	{
		BattleLogic.isPause=false;
		// Unsubscribing here stops later dialogues from calling this handler again.
		GuideHandler.guideEndHandler -= TalkResult;
		if (thingHandler != null && thingHandler.GetInvocationList ().Length > 0) {
			thingHandler ();
		}
	}
}
