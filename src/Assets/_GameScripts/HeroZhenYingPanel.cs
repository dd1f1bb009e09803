/*
 * Shows a hero's camp. zhenYingId chooses which of two markers is active and which CharConfig name
 * and detail text fill the labels. The other camp's name goes in the second type label.
 */
using UnityEngine;

public class HeroZhenYingPanel : MonoBehaviour
{

    public UILabel zhenYingType;
    public UILabel zhenYingType2;
    public UILabel zhenYingIntroduce;
    public GameObject selcet1;
    public GameObject selcet2;


    public void SetInfo(VoInstHero hero)
    {
        DictHero dictHero = DictManager.getDataById<DictHero>(hero.heroId);

        // Only zhenYingId 1 takes this branch; any other value, including 0, falls to the else
        // branch.
        if (dictHero.zhenYingId == 1)
        {
            this.selcet1.SetActive(true);
            this.selcet2.SetActive(false);

            this.zhenYingType.text = GetLabelColor(CharConfig.Instance.jwName,"FFDE00");
            this.zhenYingIntroduce.text = "[EAE0B5]" + GetLabelColor(CharConfig.Instance.tzInfo,"61EA17") + CharConfig.Instance.jwDetail;
			
			this.zhenYingType2.text=GetLabelColor(CharConfig.Instance.tzName,"FFDE00");
        }
        else
        {
            this.selcet1.SetActive(false);
            this.selcet2.SetActive(true);
            this.zhenYingType.text = GetLabelColor(CharConfig.Instance.tzName,"FFDE00");
            this.zhenYingIntroduce.text = "[EAE0B5]" + GetLabelColor(CharConfig.Instance.tzInfo,"61EA17") + CharConfig.Instance.tzDetail;
			
			this.zhenYingType2.text=GetLabelColor(CharConfig.Instance.jwName,"FFDE00");
        }
    }
    /// <summary>
    /// Like the type panel, turns the hero panel's effect back on when this panel is destroyed, if
    /// that panel exists.
    /// </summary>
    void OnDestroy()
    {
        if (HerosPanelHandler.instance != null)
        {
            HerosPanelHandler.instance.ShowEffect(true);
        }
    }
	
	private string GetLabelColor(string str,string color)
	{
		return "[" + color +"]" + str +"[-]";
	}
}
