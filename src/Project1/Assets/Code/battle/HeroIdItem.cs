/*
 * Stores an NPC id and a click callback; each click forwards the id with the label's current text.
 */
using UnityEngine;
using System;

public class HeroIdItem : MonoBehaviour 
{
    public Action<int, string> OnHeroIdItemClick;
    public int heroId;
    private string text;
    public void OnClick()
    {
        text = GetComponent<UILabel>().text;
        OnHeroIdItemClick(heroId,text);
    }
    public void SetItemInfo(int heroId, Action<int, string> itemClick)
    {
        this.heroId = heroId;
        OnHeroIdItemClick = itemClick;
    }
}
