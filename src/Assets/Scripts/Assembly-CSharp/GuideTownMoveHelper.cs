using System;
using System.Collections;
using UnityEngine; 

/// <summary>
/// 主要执行起，引导，已经打开功能的移动
/// </summary>
public class GuideTownMoveHelper : MonoBehaviour
{
		public Camera townCamera = null;

		public static int nextGuideId = 0;

		public static bool inGuide = false;
		
		public static bool isCheckGuide = false;
		
		public static GuideTownMoveHelper instance;

		private void Awake ()
		{
				this.InvokeRepeating ("ShowLevelUp", 0.2f, 0.2f);
				instance = this;
		}
		
		private void ShowLevelUp ()
		{
				if (GlobalDataManager.upLevelList.Count > 0) {
						if (LoadingManager.Instance == null) {
								GameObject teamLevelSuccess = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/hero/levelUp/teamLevelSuccessPanel") as GameObject, 0, false);
								teamLevelSuccess.GetComponent<TeamLevelSuccssHandler> ().SetInfo (GlobalDataManager.upLevelList [0], GlobalDataManager.upLevelList [1]);
								GlobalDataManager.upLevelList.RemoveRange (0, GlobalDataManager.upLevelList.Count);
								this.CancelInvoke ("ShowLevelUp");
						}
				} else
						this.CancelInvoke ("ShowLevelUp");
		}

		public void StartMove ()
		{
				if (GameUiHandler.instance.uiList.Count >0) {
						return;
				}
				if (GlobalDataManager.player != null) {
						if (int.Parse (GlobalDataManager.player.level) > 15) {
								return;
						}
				} 

				if (GuideInfo.needContinue && GuideInfo.stepInfo != null) {
						inGuide = true;
						nextGuideId = GuideInfo.stepInfo.continueGuideId; 
						GuideInfo.needContinue = false;
				}
				
				if (inGuide && nextGuideId != 0) {
						inGuide = false;
						if (nextGuideId == 2) {
								GuideMaskPanel.instance.Show (true);
								GuideTownMoveHelper.isCheckGuide = true;
								GuideTownMoveHelper.MoveControl (false);
								townCamera.gameObject.transform.localPosition = new Vector3 (1.68f, 16,  5.628824f);
								this.moveComplete ();
						} else if (nextGuideId == 3 || nextGuideId == 7 || nextGuideId == 9 || nextGuideId == 13 || nextGuideId == 16 || nextGuideId == 18 || nextGuideId == 20) {
								GuideMaskPanel.instance.Show (true);
								GuideTownMoveHelper.isCheckGuide = true;
								GuideTownMoveHelper.MoveControl (false);
								townCamera.gameObject.transform.localPosition = new Vector3 (12.25441f, 16,  11);
								this.moveComplete ();
						} else if (nextGuideId == 4 || nextGuideId == 14 || nextGuideId == 19 || nextGuideId==11 || nextGuideId == 8|| nextGuideId == 21) {
								GuideMaskPanel.instance.Show (true);
								GuideTownMoveHelper.isCheckGuide = true;
								GuideTownMoveHelper.MoveControl (false);
								townCamera.gameObject.transform.localPosition = new Vector3 (6.957001f, 16, 11);
								this.moveComplete ();
						} else if (nextGuideId == 5) {
								GuideMaskPanel.instance.Show (true);
								GuideTownMoveHelper.isCheckGuide = true;
								GuideTownMoveHelper.MoveControl (false);
								townCamera.gameObject.transform.localPosition = new Vector3 (12.25441f, 16,  11);
								this.moveComplete ();
						} else if (nextGuideId == 6) {
								GuideMaskPanel.instance.Show (true);
								GuideTownMoveHelper.MoveControl (false);
								GuideTownMoveHelper.isCheckGuide = true;
								townCamera.gameObject.transform.localPosition = new Vector3 (13.43f, 16,  -5.475246f);
								this.moveComplete ();
						} 
						else if(nextGuideId == 24) 
						{
					GuideMaskPanel.instance.Show (true);
						GuideTownMoveHelper.isCheckGuide = true;
						GuideTownMoveHelper.MoveControl (false);
					townCamera.gameObject.transform.localPosition = new Vector3 (12.25441f, 16,  7.46f);
					this.moveComplete ();
						}
						else if (nextGuideId == 10 || nextGuideId == 12 || nextGuideId==15)
						{
								GuideMaskPanel.instance.Show (true);
								GuideTownMoveHelper.isCheckGuide = true;
								GuideTownMoveHelper.MoveControl (false);
								this.moveComplete ();
						}
						else if (nextGuideId == 17)
						{
								GuideMaskPanel.instance.Show (true);
								GuideTownMoveHelper.isCheckGuide = true;
								GuideTownMoveHelper.MoveControl (false);
								this.moveComplete (); 
						}
				}
				
				this.ShowLevelGuide ();
		}

		public static void MoveControl (bool isEnable)
		{
		}

		private void moveComplete ()
		{
				GuideTownMoveHelper.isCheckGuide = false;
				if (GuideHandler.guideObj == null) {
						GuideHandler.showGuide (nextGuideId);
				}
		}

		public static void CheckOpenFunction ()
		{
				inGuide = true;
				nextGuideId = GuideHandler.currentId;
				if (instance != null)
						instance.StartMove ();
		}

		private void ShowLevelGuide ()
		{ 
				if (GlobalDataManager.isSkipGuide) {
						return;
			}
				if (Application.loadedLevelName != "town") {
						return;
				}
				if (GuideHandler.guideObj != null) {
						return;
				}
				if (GlobalDataManager.guideList.Count > 0) {
						GuideMaskPanel.instance.Show (true);
			
						int guideId = (int)GlobalDataManager.guideList [0];
						GlobalDataManager.guideList.RemoveAt (0);
						if (guideId <= 0)
								return;
						if (guideId == 200) {
								GuideMaskPanel.instance.Show (true);
								GameUiHandler.instance.RemoveAllUI ();
								GameObject uiIni = GameObject.Find ("mopUp2");
								if (uiIni != null)			
										Destroy (uiIni);
								GuideTalkHandler.boxEnable = false;
								GuideHandler.showGuide (new string[]{"mainUi/physical/addPhysicalBtn,0"}, new string[]{
			CharConfig.Instance.specialGuide5}, new ArrayList (){
										null,
										null
								}, 35);
						} else {
								GameUiHandler.instance.RemoveAllUI ();
								GameObject uiIni = GameObject.Find ("mopUp2");
								if (uiIni != null)			
										Destroy (uiIni);
								PlayerPrefs.SetString ("guideIdStr" + GlobalDataManager.player.userId, (guideId).ToString () + "=" + (0).ToString ());
								GuideHandler.currentId = guideId;
								nextGuideId = guideId;
				  
								inGuide = true;
						}
				}
		}
}
