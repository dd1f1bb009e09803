/*
 * A dialog for choosing how many of one stacked bag item to use. SetInfo must run first: it stores
 * the callback and the stack total and starts the count at 1. The slider and the plus and minus
 * buttons then keep the count between 1 and the total. Confirming passes the count to the callback
 * and closes the panel.
 */
using System;
using UnityEngine;
using I10NLibrary;
using I10NLibrary.Extensions;

public class BagBulkUse:ExtendedMonoBehaviour
{

    public RewardItem item;

    public UILabel persentLbl;

    public UISlider slider;

    private float num;

    private float totalNum;

    Action<int> OnUseHandler;

    public UILabel btnuse;
    public UILabel goodsnum;
    public UILabel usenum;

	void Start ()
	{
        ((btnuse).GetComponentInChildren<UILabel>() as UILabel).text = _("使用");
        ((goodsnum).GetComponentInChildren<UILabel>() as UILabel).text = _("数量");
        ((usenum).GetComponentInChildren<UILabel>() as UILabel).text = _("使用数量");
	}

    public void OnUseClick()
	{
        SoundManager.clickSound();
        // num only ever holds whole values, so the int cast loses nothing.
        OnUseHandler((int)num);
        GameUiHandler.instance.RemoveToGameUi(gameObject, 0);
    }

    public void OnAddClick()
    {
        SoundManager.clickSound();
        // Caps at the stack total, so pressing plus at 5 of 5 stays at 5.
        num = num >= totalNum ? totalNum : num + 1;
        slider.value = num / totalNum;
    }

    public void OnSubClick()
    {
        SoundManager.clickSound();
        // Never drops below 1, so at least one item is always used.
        num = num <= 1 ? 1 : num - 1;
        slider.value = num / totalNum;
    }

    public void SetInfo(Y4.InstPlayerThing instThing, Action<int> onUseHandler)
    {
        OnUseHandler = onUseHandler;
        num = 1;
        // The stack size arrives as a string and must parse as a number.
        totalNum = float.Parse(instThing.num);
        persentLbl.text = num + "/" + totalNum;
        slider.value = num / totalNum;
     

        item.SetInfo(2 + "", instThing.thingId, instThing.num,true);

        
    }

    public void OnValueChange()
    {
        // Rounds up from the slider fraction, so 0.5 on a stack of 7 gives 4.
        num = Mathf.CeilToInt(slider.value * totalNum);
        // A slider at 0 would give 0, so it is forced back to the minimum of 1.
        if (num == 0) num = 1;
        persentLbl.text = num + "/" + totalNum;
    }
}
