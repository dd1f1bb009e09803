/*
 * Shows a hero's type. The marker matching the hero's heroTypeId is activated, and three label
 * pairs are filled from CharConfig text. Each text is split on '|' into a title and a body.
 */
using UnityEngine;

public class HeroTypePanel : MonoBehaviour
{
    public UILabel[] heroTypeList;
    public UILabel[] introduceList;
    public GameObject[] selcetlist;

    public void SetInfo(VoInstHero hero)
    {
        DictHero dictHero = DictManager.getDataById<DictHero>(hero.heroId);
        // Only index heroTypeId - 1 stays active, so heroTypeId 2 shows selcetlist[1]; an id
        // outside the array's range leaves every marker hidden.
        for (int i = 0; i < selcetlist.Length; i++)
        {
            selcetlist[i].SetActive(false);
            if (i == dictHero.heroTypeId - 1)
            {
                selcetlist[i].SetActive(true);
            }
        }

		string heroInfo1 = CharConfig.Instance.heroInfo2 + GetLabelColor(CharConfig.Instance.heroInfo3, "61EA17") + GetLabelColor(CharConfig.Instance.heroInfo4, "FFFFFF") + CharConfig.Instance.heroInfo5;
		string heroInfo2 = CharConfig.Instance.heroInfo6 + GetLabelColor(CharConfig.Instance.heroInfo7, "61EA17") + CharConfig.Instance.heroInfo8 + GetLabelColor(CharConfig.Instance.heroInfo9, "FFFFFF") + ".";
		string heroInfo3 = CharConfig.Instance.heroInfo10 + GetLabelColor(CharConfig.Instance.heroInfo11, "61EA17") + CharConfig.Instance.heroInfo12 + GetLabelColor(CharConfig.Instance.heroInfo13, "FFFFFF") + CharConfig.Instance.heroInfo14;
		
		string[] heroInfoArray = new string[] { heroInfo1, heroInfo2, heroInfo3 };
		
		
        for (int i = 0; i < heroInfoArray.Length; i++)
        {
            // Both label arrays need at least three entries, and each text needs a '|' or the [1]
            // index throws.
            heroTypeList[i].text = "[FFDE00]" + heroInfoArray[i].Split('|')[0];

            introduceList[i].text = "[EAE0B5]"+ heroInfoArray[i].Split('|')[1];
        }
    }

    /// <summary>
    /// When this panel is destroyed, turns the hero panel's effect back on, if that panel still
    /// exists.
    /// </summary>
    void OnDestroy()
    {
        if (HerosPanelHandler.instance != null)
        {
            HerosPanelHandler.instance.ShowEffect(true);
        }
    }
    
	/// <summary>
	/// e.g. ("abc", "61EA17") gives "[61EA17]abc[-]".
	/// </summary>
	private string GetLabelColor(string str,string color)
	{
		return "[" + color +"]" + str +"[-]";
	}
}
