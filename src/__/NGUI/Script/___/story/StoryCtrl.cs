/*
 * Sets up the story scene and starts each hero and camera on a story index. startStory() refreshes
 * the cached UI camera, grid and hero item prefab, then removes any old "BattleUI" and hides
 * "mainUi". It then creates StoryUI under "gameUI" and names it "BattleUI", the name other story
 * scripts look up. Last, it calls startStory(1), which calls heroStartStory on the StoryHeroCtrl
 * of every transform in heros and cameras. Update invokes the private handler event each frame
 * while it is set, and startStory(int) clears it.
 */
using System.Collections.Generic;
using UnityEngine;
//剧情流程控制脚本
public class StoryCtrl : MonoBehaviour {

    #region 自己加的静态变量
    private static Camera _nowuicamera;
    public static GameObject _heroUiItem;
    public static GameObject _TableList;

    //主UI的摄像机
    public static Camera NOWUICAMERA { get { if (_nowuicamera == null) { _nowuicamera = GameObject.Find("UICamera").GetComponent<Camera>(); } return _nowuicamera; } }

    public static GameObject heroUiItem { get { if (_heroUiItem == null) { _heroUiItem = ResManager.getRes("MUI/story/storyHeroItem") as GameObject; } return _heroUiItem; } }
    //血条和name的父类（主UI的Grid）
    public static GameObject TableList { get { if (_TableList == null) { _TableList = GameObject.Find("Grid"); } return _TableList; } }

    /// <summary> 我加的委托事件** </summary>
    private event EventHandler handler;
    /// <summary> final 的事件处理对象 </summary>
    private delegate void EventHandler();
    #endregion

    public List<Transform> heros = new List<Transform>();

	//剧情相机舞台
	public List<Transform> cameras;

	public static int nowStep = 0;

	public StoryAutoFightHandler[] ctrlSteps;

	public static int needSkillNum = 3;

	public static List<DIYStoryHeroItem> skillItems = new List<DIYStoryHeroItem>();

	void Start(){
        System.DateTime today = new System.DateTime(1111);

    }

	public void startStory(){
		// The caches are assigned directly rather than through the getters, so references from an
		// earlier run are replaced even when they are not null.
		_nowuicamera = GameObject.Find("UICamera").GetComponent<Camera>();
		_TableList = GameObject.Find("Grid");
		_heroUiItem = ResManager.getRes("MUI/story/storyHeroItem") as GameObject;
		GameObject item = GameObject.Find("BattleUI");
		if(item != null)
		{
			Destroy(item);
		}
		
		GameObject mainObj = GameObject.Find ("mainUi");
		if(mainObj != null){
			mainObj.SetActive (false);
		}

		// Renaming the new UI to "BattleUI" is what lets StoryHeroVo parent its health bars, skill
		// names and hit text under it.
		GameObject battleUI = NGUITools.AddChild(GameObject.Find("gameUI"), ResManager.getRes("MUI/story/StoryUI"));
		battleUI.name = "BattleUI";

		if(StoryLoadInfo.story == 0){
			// Only story 0 moves kareItem, to a fixed local position.
			GameObject kareObject = GameObject.Find("kareItem");
			kareObject.transform.localPosition = new Vector3(424f,-20f,0f);
		}

		startStory(1);
	}
	
	//开始进入剧情  得到当前相机  开始进入剧情
	public void startStory(int index){
		// Every transform in heros and cameras must carry a StoryHeroCtrl, since the result of
		// GetComponent is used without a check.
		foreach(Transform child in heros)
		{
			StoryHeroCtrl heroCtrl = child.GetComponent<StoryHeroCtrl>();
			heroCtrl.heroStartStory(index);
		}

		foreach(Transform ca in cameras){
			StoryHeroCtrl heroCtrl = ca.GetComponent<StoryHeroCtrl>();
			heroCtrl.heroStartStory(index);
		}

        // Clearing handler stops Update from calling any delegate that was queued before.
        handler = null;
    }

	// Update is called once per frame
    void Update() {
        if (handler != null){ handler(); }
    }
}
