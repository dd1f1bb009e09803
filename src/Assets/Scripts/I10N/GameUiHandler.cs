/*
 * Keeps UI panels as children of one persistent object and treats uiList as a stack. AddToGameUi
 * instantiates a prefab under it, optionally clearing other panels first and pushing the new one.
 * uiListShowHandler then shows the top panel and moves the rest off-screen. returnBtnHandler pops
 * the top panel, or returns to the town scene when the stack is empty. RemoveAllUI destroys every
 * child not named in names.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void DelFunc();

public class GameUiHandler : MonoBehaviour {

	public static GameUiHandler instance ;
	
	public List<GameObject> uiList = new List<GameObject>();
	
	/// <summary>
	/// Children with these names survive RemoveAllUI.
	/// </summary>
	string[] names = new string[]{"tips","UICamera","townUI", "mainUi", "Guide","guideTalkPanel", "skipGuide", "loadingPanel"};

	// Use this for initialization
	void Awake () {
		
		instance = this;
		DontDestroyOnLoad(gameObject);
		
		
	}
	
	public GameObject AddToGameUi_res(Object obj , int type=0, bool addToList = false)
	{
		return AddToGameUi(obj as GameObject, type, addToList);
	}

	public GameObject AddToGameUi(GameObject obj , int type=0, bool addToList = false )
	{
		
		// Type 1 clears every other panel first and sends "Update" to the global object.
		if(type == 1)
		{
			Debug.Log(obj.name + "  关闭其它页面");
			RemoveAllUI();
			GlobalDataManager.globalGameObject.SendMessage("Update");

		}
		
		GameObject go = NGUITools.AddChild(gameObject, obj);
		if(addToList)
		{
			uiList.Add(go);
			uiListShowHandler();
		}
		
		return go;

	}

	public T AddToGameUi<T>(GameObject obj, int type = 0, bool addToList = false) where T:Component
	{
		GameObject go = AddToGameUi(obj, type, addToList);
		return Common.GetComponent<T>(go);
	}

	public void RemoveAllUI()
	{
		uiList.Clear();
		
		// RemoveToGameUi unparents the child, which shifts the next child down to index i, so the
		// i-- keeps the loop from skipping it.
		for(int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			
			if(System.Array.IndexOf(names, t.name) == -1)
			{
				i--;
				RemoveToGameUi(t.gameObject);
			}
		}
	}
	
	public void RemoveToGameUi(GameObject obj, float time = 0f)
	{
		if(obj == null)
		{
			return;
		}

		SoundManager.play ("panelClose",3);

		obj.transform.parent = null;

		uiList.Remove(obj);
		uiListShowHandler();
		Destroy(obj, time);
	}
	
	public void ShowOrHideUi(bool show)
	{
		string[] names = new string[]{"tips","UICamera","townUI", "loadingPanel"};

		for(int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			
			if(System.Array.IndexOf(names, t.name) == -1)
			{
				// Hides a panel by moving it far up rather than deactivating it.
				t.localPosition = show?Vector3.zero : new Vector3(0,90000,0);
			}
		}

		if(show)
		{
			uiListShowHandler();
		}
	}

	/// <summary>
	/// Returns true when a panel was popped, or when the zhaohuan scene is showing a single hero.
	/// Otherwise it returns false, and outside town it first clears the UI and loads town.
	/// </summary>
	public bool returnBtnHandler()
	{
		if(uiList.Count > 0)
		{
			GameObject obj = uiList[uiList.Count - 1];

			Destroy(obj);

			uiList.RemoveAt(uiList.Count - 1);
			if (obj.name == "selectLevel" && GlobalDataManager.isHeroEnterFight)
			{
				GlobalDataManager.isHeroEnterFight = false;
			}


			if (obj.name == "DeployPanel" && null != FriendHandler.instance) {
				FriendHandler.instance.transform.localPosition = Vector3.zero;
				GameObject.Find ("friendInterflowPanel").transform.localPosition = Vector3.zero;
			}
			ShowOrHideUi(true);
			
			// Once the stack is empty, red points are refreshed and the guide check runs after 0.2
			// seconds.
			if(uiList.Count == 0)
			{
				EventManager.SendEvent(new RedPointEvent());

				Invoke("CheckGuide",0.2f);
			}
			
			uiListShowHandler();

			return true;
		}
		else
		{
			if(Application.loadedLevelName == SceneName.zhaohuan.ToString() && PubController.isOnlyShowHero == true)
			{
				return true;
			}
			if(Application.loadedLevelName != SceneName.town.ToString())
			{
				RemoveAllUI();
				SceneManager.LoadScene(SceneName.town,CheckGuide);
			}
			
		}
		
		return false;
	}
	
	/// <summary>
	/// The top panel is shown and sent Refresh. If it is one of the four named panels, curIndex
	/// drops so the panel below it stays visible too. For example, with [A, B, upStar], upStar and
	/// B are shown and A moves to y 9000.
	/// </summary>
	public void uiListShowHandler()
	{
		int curIndex = uiList.Count - 1;
		
		
		for(int i= uiList.Count - 1 ; i >= 0; i--)
		{
			GameObject obj = uiList[i] as GameObject;
			
			if(i == curIndex)
			{
				obj.transform.localPosition = Vector3.zero;
				obj.SendMessage("Refresh",SendMessageOptions.DontRequireReceiver);

				if(obj.name == "composePanel" || obj.name == "upStar" || obj.name == "awakeChancePanel" || obj.name == "awakeFightPanel")
				{
					curIndex -- ;
				}
			}
			else
			{
				uiList[i].transform.localPosition = new Vector3(0,9000,0);
				
			}
		}
	}

	private void CheckGuide()
	{
		GuideTownMoveHelper.CheckOpenFunction();

		CancelInvoke("CheckGuide");
	}

	public GameObject GetUiByName(string uiName)
	{
		RemoveNull();

		for (int i = 0; i < uiList.Count; i++) {

			if(uiList[i] != null && uiList[i].name == uiName)
			{
				return uiList[i] as GameObject;
			}
		}

		return null;
	}

	public GameObject GetClidByName(string uiName, bool isAllChild = false)
	{
		if(isAllChild == true)
		{
			Transform obj = Common.FindChildAll(transform, uiName);

			return obj == null?null:obj.gameObject;
		}
		return Common.FindChild(gameObject,uiName);
	}

	/// <summary>
	/// Drops entries whose objects were destroyed; the i-- rechecks the index that the removal
	/// shifted.
	/// </summary>
	private void RemoveNull()
	{
		for (int i = 0; i < uiList.Count; i++) {
			if(uiList[i] == null)
			{
				uiList.RemoveAt(i);
				i--;
			}
		}
	}

	public void RemoveGridAllChild(UIGrid grid)
	{
		List<Transform> gel = grid.GetChildList();
		for(int i = 0; i < gel.Count; i++)
		{
			grid.RemoveChild(gel[i]);
			gel[i].parent = null;
			Destroy(gel[i].gameObject);
		}
	}

	public void RemoveTableAllChild(UITable table)
	{
		List<Transform> gel = table.GetChildList();
		for(int i = 0; i < gel.Count; i++)
		{
			Transform obj = gel[i];
			if(obj != null)
			{
				obj.parent = null;
				Destroy(obj.gameObject);
			}
		}

		table.GetChildList().RemoveRange(0, table.GetChildList().Count);
	}

	void OnApplicationQuit(){
		DictManager.close();
	}

}
