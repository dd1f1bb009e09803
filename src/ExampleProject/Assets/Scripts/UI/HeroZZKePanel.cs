/*
 * Fills a panel showing a hero's race talent. It marks the hero's race among the selector objects,
 * and below three stars it hides both backgrounds, shows the unlock hint and stops. From three
 * stars up it finds the restraint record for the race and star, builds the damage-bonus text, and
 * lists every other race with its description. When the panel is destroyed, it asks the heroes
 * panel handler to show its effect again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using I10NLibrary.Extensions;

public class HeroZZKePanel : ExtendedMonoBehaviour {

    public GameObject bg1;
    public GameObject bg2;

    public UILabel openLevel;

    public UILabel[] heroTypeList;
    public UILabel[] introduceList;

    public UILabel selfType;
    public UILabel selfIntroduce;
    public GameObject[] selcetlist;

	public UILabel info1;

    /// <summary>
    /// Indexed directly by race id, so slot 0 is empty and ids 1 to 5 map straight in; each entry
    /// used is split on '|' into a name part and a description part.
    /// </summary>
    private string[] desList = new string[] {"", CharConfig.Instance.people, CharConfig.Instance.jingling, CharConfig.Instance.animal, CharConfig.Instance.death, CharConfig.Instance.middle};
 
	public void SetInfo(VoInstHero hero){

		info1.text = "[" + "617277" + "]" + @_("每个英雄都有属于自己的种族天赋" + "根据英雄升星" + "," + "天赋属性会随之增加");
        DictHero dictHero = DictManager.getDataById<DictHero>(hero.heroId);
        // Only the selector at index zhongZuId - 1 ends up active, so race 3 activates index 2.
        for (int i = 0; i < selcetlist.Length; i++)
        {
            selcetlist[i].SetActive(false);
            if (i == dictHero.zhongZuId - 1)
            {
                selcetlist[i].SetActive(true);
            }
        }
        openLevel.text = string.Empty;
        // star is a string and is parsed on each use; below 3 the method returns early, leaving
        // the bonus and race labels unset.
        if (int.Parse(hero.star) < 3)
        {
            bg1.SetActive(false);
            bg2.SetActive(false);
            openLevel.text = GetLabelColor(CharConfig.Instance.hero3StarOpen, "869fa6");
            return;
        }
		// Takes the first record that matches both the hero's race id and its current star value.
		DictHeroTypeRestrain dht = DictManager.findData<DictHeroTypeRestrain>(new string[]{"heroTypeId", "myLevel"},new object[]{dictHero.zhongZuId, hero.star})[0] as DictHeroTypeRestrain;
		DictHeroType targetType = DictManager.getDataById<DictHeroType>(dht.targetHeroTypeId + "");
        // The second line shows the star count minus one, so a 5-star hero reads 4, with the same
        // addValue as the first line.
        selfIntroduce.text = "[EAE0B5]" + CharConfig.Instance.to + GetLabelColor(targetType.name, "FFFFFF") + CharConfig.Instance.hurtAdd + GetLabelColor(dht.addValue + "%", "61EA17") + "\n" + CharConfig.Instance.to + GetLabelColor((int.Parse(hero.star) - 1) + "", "61EA17") + CharConfig.Instance.hurtAdd1 + GetLabelColor(dht.addValue + "%", "61EA17");


        List<DictHeroType> heroTypeList = DictManager.GetObjcetListByClass<DictHeroType>();
        // index counts only the other races, so the hero's own race is skipped and the two label
        // arrays fill from 0 with no gaps.
        int index = 0;
        for (int i = 0; i < heroTypeList.Count; i++)
        {
            DictHeroType type = heroTypeList[i];
            if (type.id == dictHero.zhongZuId + "")
            {
                selfType.text = GetLabelColor(type.name, "FFDE00");
            }
            else
            {
                this.heroTypeList[index].text = GetLabelColor(desList[int.Parse(type.id)].Split('|')[0], "FFDE00");
                this.introduceList[index].text = GetLabelColor(desList[int.Parse(type.id)].Split('|')[1], "EAE0B5");
                index++;
            }
        }
    }

    /// <summary>
    /// Wraps text in NGUI colour markup, e.g. ("5%", "61EA17") gives "[61EA17]5%[-]".
    /// </summary>
    private string GetLabelColor(string str, string color)
    {
        return "[" + color + "]" + str + "[-]";
    }

    void OnDestroy()
    {
        if (HerosPanelHandler.instance != null)
        {
            HerosPanelHandler.instance.ShowEffect(true);
        }
    }

}
