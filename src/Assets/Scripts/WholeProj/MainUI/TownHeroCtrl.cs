/*
 * Spawns heroes that walk through the town. On a first entry with heroes at position "1", it
 * creates one hero per team member. After that, FixedUpdate respawns a random subset at random
 * intervals. CreateRandomHeroes gives each hero a distinct born point and a route, with at most
 * two heroes per route. It shows spawn effects for two seconds, then starts the heroes moving in
 * staggered pairs. curTime, lastTime and ranTime are shared between FixedUpdate and RandomHero.
 */
using System.Collections.Generic;

using System.Collections;
using UnityEngine;

public class TownHeroCtrl : MonoBehaviour {
	
	private Object bornEffObj;
	private List<GameObject> effList;
	
	/// <summary>
	/// Shuffled born point indices; hero i takes entry i.
	/// </summary>
	private List<int> bornPlaceIndex = new List<int>();
	
	private List<Vector3> bornPlace;
	
	/// <summary>
	/// Not assigned anywhere in this class, so every route point has y = 0.
	/// </summary>
	private float posY;

	private List<CharacterMove> charMoveList = new List<CharacterMove>();
	
	private Dictionary<int, List<Vector3>> routeDic;
	
	/// <summary>
	/// Heroes per route in the current batch, capped at two.
	/// </summary>
	private Dictionary<int, int> routeIndex = new Dictionary<int, int>();
	
	/// <summary>
	/// Bounds, in seconds, of the random gap between respawns.
	/// </summary>
	public int minTime = 30;
	public int maxTime = 60;
	
	private List<VoInstHero> heros;

	/// <summary>
	/// curTime accumulates fixed time, lastTime marks the last respawn, and delayTime is the wait
	/// before the first respawn (maxTime on a first entry, otherwise 0, which makes RandomHero run
	/// on the first tick).
	/// </summary>
	private float curTime, lastTime, delayTime;
	private int ranTime;
	
	private int _placeIndex;
	private int _heroIndex;

	private float timeSpan;

	private bool firstTime = true;
	private bool noHeros = false;
	
	void Start() {
		
		bornPlace = new List<Vector3> { new Vector3(8f, 5.6f, 7.4f), new Vector3(5.2f, 5.6f, 8.6f), 
			new Vector3(7f, 5.6f, 4.8f), new Vector3(5.7f, 5.6f, 6.4f), new Vector3(4f, 5.6f, 6.8f), new Vector3(4.6f, 5.6f, 4.4f)};
		
		routeDic = new Dictionary<int, List<Vector3>>();
		routeDic.Add(0, new List<Vector3>{new Vector3(10.7f, posY, 12.8f), new Vector3(7f, posY, 17.6f), new Vector3(8f, posY, 42f)});
		routeDic.Add(1, new List<Vector3>{new Vector3(22.3f, posY, 16f), new Vector3(22.3f, posY, 22f), new Vector3(33.4f, posY, 32f)});
		routeDic.Add(2, new List<Vector3>{new Vector3(11.4f, posY, 9.4f), new Vector3(16.2f, posY, 7.4f), new Vector3(39.7f, posY, 7.3f)});
		
		bornEffObj = ResManager.getRes("battle/story/TY_SY_001");
		effList = new List<GameObject>();

		heros = new List<VoInstHero>();
		foreach (VoInstHero hero in DataLogic.heroList)
		{
			if (DataLogic.getHeroIsOnPosition(hero, "1"))
			{
				heros.Add(hero);
			}
		}

		if (heros.Count == 0) {
			noHeros = true;
			return;
		}

		if (!GlobalDataManager.IsFirstTimeEnterTown)
		{
			return;
		}
		// For example, with maxTime 60 the first respawn waits until curTime passes 60 seconds.
		delayTime = maxTime;
		//第一次创建满6个
		GlobalDataManager.IsFirstTimeEnterTown = false;
		CreateRandomHeroes(heros);
		
	}
	
	
	void CreateRandomHeroes(List<VoInstHero> herolist, bool startGame = true)
	{
		charMoveList.Clear();
		routeIndex.Clear();
		bornPlaceIndex.Clear();
		
		//同一位置不能在同一时间进入市镇
		#region 创建不同的出生位置
		while (bornPlaceIndex.Count < 6)
		{
			int temp = UnityEngine.Random.Range(0, 6);
			if (!bornPlaceIndex.Contains(temp))
			{
				bornPlaceIndex.Add(temp);
			}
		}
		#endregion
		
		bool isAvailable = true;
		for (int i = 0; i < herolist.Count; i ++)
		{
			VoInstHero ivhero = herolist[i];
			Object heroObj = ResManager.getRes("hero/" + ivhero.heroId);
			
			GameObject heroGO = Instantiate(heroObj) as GameObject;
			
			Common.AddShadow(heroGO);
			CharacterMove cm = heroGO.AddComponent<CharacterMove>();
			#region 不同的出生位置
			cm.placeIndex = bornPlaceIndex[i];
			heroGO.transform.position = bornPlace[cm.placeIndex];
			charMoveList.Add(cm);
			#endregion 
			#region 不同的路径
			isAvailable = true;
			// Picks random routes until one has fewer than two heroes; three routes of two give
			// six slots.
			while (isAvailable)
			{
				int temp = UnityEngine.Random.Range(0, 3);
				
				if (routeIndex.ContainsKey(temp))
				{
					if (routeIndex[temp] < 2)
					{
						cm.routeIndex = temp;
						routeIndex[temp]++;
						isAvailable = false;
					}
				}
				else
				{
					cm.routeIndex = temp;
					routeIndex.Add(temp, 1);
					isAvailable = false;
				}
			}
			
			// The route list is assigned by reference, so heroes on the same route share one list.
			cm.targetPosList = routeDic[cm.routeIndex];
			#endregion
			
			// A first entry uses the born effect; a respawn uses a different spawn effect plus a
			// healing buff effect at the hero.
			if (startGame)
			{
				//创建出生特效
				GameObject effobj = Instantiate(bornEffObj) as GameObject;
				effobj.transform.position = bornPlace[cm.placeIndex];
				effList.Add(effobj);
			} else {
				//创建出生特效
				GameObject effobj = Instantiate(ResManager.getRes("battle/CJ_efc_cs")) as GameObject;
				effobj.transform.position = bornPlace[cm.placeIndex];
				effList.Add(effobj);

				GameObject buffEffect = Instantiate(ResManager.getRes("battle/buff/Buff_huixue")) as GameObject;
				buffEffect.transform.position = cm.transform.position;

				ParticleSystem[] pss = buffEffect.GetComponentsInChildren<ParticleSystem>();
				foreach (ParticleSystem ps in pss)
				{
					// Looping keeps the buff visible until OnStart destroys it.
					ps.loop = true; 
				}
				
				effList.Add(buffEffect);
			}
		}
		
		// Sorting by born point makes the start delays follow born point order.
		charMoveList.Sort(delegate(CharacterMove a, CharacterMove b) { return a.placeIndex.CompareTo(b.placeIndex); });

		//特效显示2秒钟
		StartCoroutine(OnStart(charMoveList));
	}

	/// <summary>
	/// After two seconds the effects are destroyed. The local delayTime hides the field and gives
	/// start delays of 0, 1, 4, 5, 8, 9: pairs one second apart, with three seconds between pairs.
	/// </summary>
	IEnumerator OnStart(List<CharacterMove> charMoveList)
	{
		yield return new WaitForSeconds(2.0f);
		foreach (GameObject go in effList)
		{
			Destroy(go);
		}
		effList.Clear();

		int count = 0;
		int delayTime = 0;
		foreach (CharacterMove charMove in charMoveList)
		{
			count++;
			charMove.AfterStart(delayTime);
			if (count % 2 == 0)
			{
				delayTime += 3;
			} else
			{
				delayTime++;
			}
		}
	}

	void FixedUpdate() {

		if (noHeros)
		{
			return;
		}

		curTime += Time.fixedDeltaTime;
		if (curTime < delayTime)
		{
			return;
		}
		
		timeSpan = curTime - lastTime;
		//判断是否为第一次刷新英雄，若是，操作相关逻辑
		if (timeSpan > delayTime && firstTime)
		{
			firstTime = false;
			RandomHero();
		} else if (!firstTime)
		{
			// The condition reduces to timeSpan ≥ minTime. The first tick picks ranTime in
			// [minTime, maxTime), and a respawn then fires when the whole second reaches lastTime
			// + ranTime (lastTime 100.3 and ranTime 45 fire during second 145) or when timeSpan
			// exceeds maxTime.
			if ((minTime <= timeSpan && timeSpan <= maxTime) || (timeSpan > maxTime))
			{
				if (ranTime == 0)
				{
					ranTime = UnityEngine.Random.Range(minTime, maxTime);
				} else if ((int)curTime == (int)lastTime + ranTime || timeSpan > maxTime)
				{
					ranTime = 0;
					RandomHero();
				}
			}
		}
	}
	
	void RandomHero()
	{
		// Resetting lastTime starts the next interval.
		lastTime = curTime;
		// Re-reads the team, so changes since the last spawn are picked up.
		heros.Clear();
		foreach (VoInstHero hero in DataLogic.heroList)
		{
			if (DataLogic.getHeroIsOnPosition(hero, "1"))
			{
				heros.Add(hero);
			}
		}
		// The upper bound is exclusive, giving 1 to heros.Count heroes, each picked without
		// repeats below.
		int ranCount = UnityEngine.Random.Range(1, heros.Count + 1);
		
		List<VoInstHero> ranHero = new List<VoInstHero>();
		while (ranHero.Count < ranCount)
		{
			int heroindex = UnityEngine.Random.Range(0, heros.Count);
			if (!ranHero.Contains(heros[heroindex]))
			{
				ranHero.Add(heros[heroindex]);
			}
		}
		
		CreateRandomHeroes(ranHero, false);
	}
}
