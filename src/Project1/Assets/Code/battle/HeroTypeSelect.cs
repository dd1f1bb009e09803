/*
 * Caches its label text at Start and passes it to the callback set by SetItemInfo whenever the
 * item is clicked.
 */
using UnityEngine;
using System;

public class HeroTypeSelect : MonoBehaviour 
{
    public Action<string> OnHeroTypeClick;
    private string text = string.Empty;
    void Start()
    {
        text = GetComponent<UILabel>().text;
    }
    public void OnClick()
    {
        OnHeroTypeClick(text);
    }
    public void SetItemInfo(Action<string> itemClick)
    {
        OnHeroTypeClick = itemClick;
    }
}
