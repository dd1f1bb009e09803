/*
 * Shows an empty hero slot in one of two modes: an add button whose click reports a change with a
 * null hero, or a text message with the button hidden.
 */
using UnityEngine;
using System;

public class GuildHeroEmptyItem : MonoBehaviour
{

    public GameObject addGo;
    public UILabel descLbl;

    Action<HeroItemBase> OnChangeHero;

    public void SetInfo(Action<HeroItemBase> onChangeHero)
    {
        gameObject.SetActive(true);
        this.OnChangeHero = onChangeHero;
        descLbl.text = string.Empty;
        addGo.SetActive(true);
    }

    public void OnAddClick()
    {
        SoundManager.clickSound();
        if (OnChangeHero != null)
            OnChangeHero(null);
    }

    /// <summary>
    /// Message mode hides the add button, so clicks cannot request a hero until SetInfo(Action) or
    /// Reset shows it again.
    /// </summary>
    internal void SetInfo(string info)
    {
        descLbl.text = info;
        addGo.SetActive(false);
    }

    public void Reset()
    {
        descLbl.text = string.Empty;
        addGo.SetActive(true);
    }
}
