/*
 * Fills a hero info panel as a coroutine. It sets the two section headers and the hero
 * description. It builds the property text from the growth values for the hero's star level, then
 * each computed property. Finally it moves the lower header down past the property label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;

public class PropPanelHandler : MonoBehaviour
{
	public UILabel introduce;
	public UILabel prop;
	public GameObject upLabel;
	public GameObject downLabel;
	VoInstHero instHero;
	/// <summary>
	/// Runs only through StartCoroutine, because it is an iterator; the work starts after the first
	/// yield resumes.
	/// </summary>
	public IEnumerator SetInfo (VoInstHero vo)
	{
		yield return 0;
        upLabel.GetComponent<UILabel>().text = "[FFCC66]" + CharConfig.Instance.lbName_heroProp;
        downLabel.GetComponent<UILabel>().text = "[FFCC66]" + CharConfig.Instance.lbName_heroIntro;
		instHero = vo;
		introduce.text = "[EAE0B5]" + vo.dictHero.description;

		// Matches both hero id and current star; only the first row is used, and with none the
		// growth lines are skipped.
		ArrayList dictList = DictManager.findData<DictHeroStar> (new string[] {"heroId", "starId"}, new object[] {instHero.heroId, instHero.star});

		string result = string.Empty;
		if (dictList != null && dictList.Count > 0) {
			DictHeroStar heroStar = dictList [0] as DictHeroStar;
			result += "[EAE0B5]" + CharConfig.Instance.powerAdd + "   [-][FFDE00]" + heroStar.powerGrowUp + "[-]\n";
			result += "[EAE0B5]" + CharConfig.Instance.minjieAdd + "   [-][FFDE00]" + heroStar.agileGrowUp + "[-]\n";
            result += "[EAE0B5]" + CharConfig.Instance.memoryAdd + "   [-][FFDE00]" + heroStar.wisdomGrowUp + "[-]\n\n";
		}

		List<VoProp> result1 = HeroSubPropLogic.GetHeroExtroProp (instHero, 0);
		foreach ( VoProp vp in result1 ) {
			// A positive bonus is appended in green after the base value; otherwise only the base
			// value is shown.
			if ( vp.extroValue > 0 )
				result += "[EAE0B5]" + vp.propName + ": [-][FFDE00]" + GetNeed (vp.propValue) + "[-][61EA17] +" + GetNeed (vp.extroValue) + "[-]\n";
			else
				result += "[EAE0B5]" + vp.propName + ": [-][FFDE00]" + GetNeed (vp.propValue) + "[-]\n";
		}
		prop.text = result;
        // Reads prop.height after the new text is assigned, keeps the upper header's x and z, and
        // leaves a 20-unit gap.
        downLabel.transform.localPosition = new Vector3(upLabel.transform.localPosition.x, upLabel.transform.localPosition.y - prop.height - 20, upLabel.transform.localPosition.z);
	}

	string GetNeed (float num)
	{
		// Rounds up at one decimal, then the int cast drops the fraction: 2.01 gives 2.1 then 2,
		// and 2.91 gives 3.0 then 3.
		return ( int ) ( Mathf.Ceil ( num * 10f ) / 10f ) + "";
	}
}
