/*
 * Shows one kill notice. It loads the killer's portrait and turns on a badge child chosen by kill
 * count, and the notice then removes itself after three seconds.
 */
using UnityEngine;

public class killInfoHandler : MonoBehaviour
{
	private string killHeroId;
	
	private string dieHeroId;

	private string text;

	public void setInfo(string killHeroId, string dieHeroId, int heroKillNum, int totalKillNum)
	{
		this.killHeroId = killHeroId;
		
		this.dieHeroId = dieHeroId;

		// The first-kill badge is used whenever the total kill count is 1 or less.
		showInfo(heroKillNum, totalKillNum > 1 ? false : true);
	}

	/// <summary>
	/// 显示信息
	/// </summary>
	/// <param name="killNum"></param>
	/// <param name="isFirst"></param>
	private void showInfo(int killNum, bool isFirst)
	{
		gameObject.transform.Find("killHero").GetComponent<UITexture>().mainTexture = Resources.Load(UrlManager.BattlePhoto + killHeroId) as Texture;
		
		GameObject goBg = null;

		if (isFirst)
		{
			goBg = gameObject.transform.Find("1").gameObject;
		}
		else
		{
			// Counts above 5 all use the child named "5", so 7 kills shows badge "5".
			killNum = killNum > 5 ? 5 : killNum;
			
			goBg = gameObject.transform.Find("" + killNum).gameObject;
		}
		
		goBg.GetComponent<UITexture>().enabled = true;
		
		Destroy(this.gameObject, 3f);
	}
}
