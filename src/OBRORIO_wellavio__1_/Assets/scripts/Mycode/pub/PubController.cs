/*
 * Drives the pub scene. After request "39" succeeds it either opens the pub panel with the main
 * view or, when isOnlyShowHero is set, shows the single hero named by newHeroId. The static
 * instance, newHeroId and isOnlyShowHero are shared with views such as GetHeroInfoView, which
 * calls Run to send the hero off. Run ends in ShowMain, which in hero-only mode resets both
 * statics and loads the town scene. Update advances the kaer animation steps and replays the
 * hero's Idle3 clip each time it stops.
 */
using System;
using System.Collections;
using UnityEngine;
using Y4;

public class PubController : MonoBehaviour
{
	public GameObject mainC;
	public GameObject otherC;
	public GameObject chuxuEffect1;
	public GameObject tuoweiEffect2;
	public GameObject kaer;
	public AnimationClip Idle;
	public AnimationClip free;
	public AnimationClip startGold10;
	public AnimationClip keepGold10;
	public AnimationClip endGold10;
	public static PubController instance;
	public static string newHeroId = string.Empty;
	public static bool isOnlyShowHero = false;
	
	private GameObject heroObj;
	/// <summary>
	/// Current kaer step, 0 to 4. Update moves 1 and 4 back to 0, and 2 on to 3, once their clip
	/// stops, while 0 and 3 stay until another call.
	/// </summary>
	private int kaerStep;
	private string animationName = "Idle1";

	void Start()
	{
		SoundManager.play("login", null, true, true);
		instance = this;
		chuxuEffect1.SetActive(false);
		tuoweiEffect2.SetActive(false);
		Common.netRequest("39", setData);
	}

	public void setData(ReponseBody data)
	{
		if (data.flag == 1) {
			if (isOnlyShowHero) {
				GameObject obj = GameUiHandler.instance.GetUiByName("heroListPanel");
				if (obj != null) {
					// Moves the hero list panel far off screen rather than hiding it; ShowMain
					// puts it back at the origin.
					obj.transform.localPosition = new Vector3(9000, 9000, 9000);
				}
				StartCoroutine(LoadHeroModel());
				instance.ShowOther();
			} else {
				GameObject child = GameUiHandler.instance.AddToGameUi(ResManager.getRes("pubs/pubPanel") as GameObject, 0, false);
				child.GetComponent<PubPanelHandler>().SetInfo(data);
				ShowMain();
				KaerPlayStep(0);
			}
		}
	}

	void Update()
	{
		// Replays Idle3 whenever it finishes, so the shown hero idles in a loop until Run changes
		// animationName.
		if (heroObj != null && animationName == "Idle3" && heroObj.animation.isPlaying == false) {
			animationName = "Idle3";
			StartPlay();
		}
		if (kaerStep == 1 && kaer.animation != null && kaer.animation.isPlaying == false) {
			KaerPlayStep(0);
		}
		if (kaerStep == 2 && kaer.animation != null && kaer.animation.isPlaying == false) {
			KaerPlayStep(3);
		}
		if (kaerStep == 4 && kaer.animation != null && kaer.animation.isPlaying == false) {
			KaerPlayStep(0);
		}
	}

	public void Run()
	{
		animationName = "Run";
		heroObj.SendMessage("playerAnimation", animationName);
		// One-second linear move to a fixed point, after which RunComplete on this object calls
		// ShowMain.
		iTween.MoveTo(heroObj, iTween.Hash("position", new Vector3(52.13314f, 5.49f, 15.24148f), "easetype", iTween.EaseType.linear, "oncomplete", "RunComplete", "oncompletetarget", gameObject, "time", 1f));
	}
	
	void RunComplete()
	{
		ShowMain();
	}

	public void ShowMain()
	{
		if (isOnlyShowHero) {
			isOnlyShowHero = false;
			newHeroId = string.Empty;
			GameObject obj = GameUiHandler.instance.GetUiByName("heroListPanel");
			if (obj != null) {
				obj.transform.localPosition = Vector3.zero;
			}
			SceneManager.LoadScene(SceneName.town, null, true, true);
			return;
		}
		if (heroObj != null) {
			heroObj.transform.parent = null;
			Destroy(heroObj);
			heroObj = null;
		}
		if (GameUiHandler.instance.GetClidByName("pubPanel", false) != null) {
			GameUiHandler.instance.GetClidByName("pubPanel", false).SetActive(true);
		}
		PubPanelHandler.isStopPubs = false;
		mainC.SetActive(true);
		otherC.SetActive(false);
	}

	public void ShowOther()
	{
		GameObject effect = Instantiate(ResManager.getRes("pubs/effect/Efc_zhaohuan_jiaose")) as GameObject;
		effect.transform.localPosition = new Vector3(44.5f, 6.5f, 7.63f);
		// The summon effect removes itself after four seconds.
		Destroy(effect, 4f);
		mainC.SetActive(false);
		otherC.SetActive(true);
		GameUiHandler.instance.AddToGameUi(ResManager.getRes("pubs/getHeroInfo") as GameObject, 0, false);
		SoundManager.play("getHero", 3);
	}

	#region 加载英雄模型
	public IEnumerator LoadHeroModel()
	{
		GameObject obj = ResManager.getRes("hero/" + newHeroId) as GameObject;
		if (obj != null) {
			heroObj = Instantiate(obj) as GameObject;
			heroObj.transform.localPosition = new Vector3(44.47f, 5.49f, 7.85f);
			heroObj.transform.localEulerAngles = new Vector3(0, 45, 0);
			heroObj.transform.localScale = Vector3.one * 2.5f;
			// Strips the suffix Unity adds to instantiated copies.
			heroObj.name = heroObj.name.Replace("(Clone)", string.Empty);
			animationName = "Idle3";
			
			yield return 0;
			StartPlay();
		}
	}
	#endregion
	
	void StartPlay()
	{
		if (heroObj != null) {
			heroObj.SendMessage("playerAnimation", animationName);
		}
	}
	
	public void KaerPlayStep(int step)
	{
		// Values outside 0 to 4 are stored but play no clip.
		kaerStep = step;
		switch (step) {
		case 0:
			kaer.animation.Play(Idle.name);
			break;
		case 1:
			kaer.animation.Play(free.name);
            break;
		case 2:
			kaer.animation.Play(startGold10.name);
			chuxuEffect1.SetActive(false);
			tuoweiEffect2.SetActive(true);
			break;
		case 3:
			kaer.animation.Play(keepGold10.name);
			chuxuEffect1.SetActive(true);
			tuoweiEffect2.SetActive(false);
			break;
		case 4:
			kaer.animation.Play(endGold10.name);
			chuxuEffect1.SetActive(false);
			tuoweiEffect2.SetActive(false);
			break;
		}
	}
}
