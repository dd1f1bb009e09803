/*
 * Drives one slot that shows either a hero item or its empty placeholder. Open gates filling:
 * SetInfo(string) and CloseItem clear it, so later SetInfo(heroId, ...) calls return early, and
 * only Reset sets it back.
 */
using UnityEngine;
using System;

public class GuildHeroItemCtrl : MonoBehaviour
{

    public GuildHeroEmptyItem emptyItem;
    public GuildHeroItem heroItem;
    [NonSerialized]
    public bool Open = true;

    internal void SetState(bool defending)
    {
        heroItem.SetState(defending);
        // A true state is only passed to the hero item and changes no visibility here.
        if (defending == false)
        {
            heroItem.gameObject.SetActive(false);
            emptyItem.gameObject.SetActive(true);
            // A closed slot keeps the message set by SetInfo(string) instead of getting its add
            // button back.
            if (Open == true)
            {
                emptyItem.Reset();
            }
        }
    }

    internal void SetInfo(string heroId, DictFactionLiLian dictGE, Action<HeroItemBase> OnChangeHero, ref int heroNum)
    {
        if (Open == false)
        {
            return;
        }
        // Every open slot is counted, even one with no hero, so heroNum ends as the number of
        // usable slots.
        heroNum++;
        gameObject.SetActive(true);
        if (heroId == null)
        {
            heroItem.gameObject.SetActive(false);
            emptyItem.gameObject.SetActive(true);
            emptyItem.SetInfo(OnChangeHero);
        }
        else
        {
            emptyItem.SetInfo(OnChangeHero);
            emptyItem.gameObject.SetActive(false);
            heroItem.gameObject.SetActive(true);
            heroItem.SetInfo(heroId, OnChangeHero);
        }
    }

    public void SetInfo(string info)
    {
        Open = false;
        heroItem.gameObject.SetActive(false);
        emptyItem.gameObject.SetActive(true);
        emptyItem.SetInfo(info);
    }

    public void Reset()
    {
        Open = true;
        // The message text stays until the next SetInfo or SetState(false) refreshes the
        // placeholder.
        gameObject.SetActive(true);
    }

    public void CloseItem()
    {
        Open = false;
        gameObject.SetActive(false);
    }
}
