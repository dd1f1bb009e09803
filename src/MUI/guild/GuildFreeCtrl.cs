/*
 * Sets localized text on three labels once at Start, and the first two keep NGUI colour markup
 * inside the translated string.
 */
using UnityEngine;

public class GuildFreeCtrl : I10NLibrary.Extensions.ExtendedMonoBehaviour {

    public UILabel NameLabel;

    public UILabel CostLabel;

    public UILabel FreeButtonLabel;
    // Use this for initialization
    void Start()
    {
        NameLabel.text = _("[EAE0B5]解散公会需要公会没有其他成员[-]");
        CostLabel.text = _("[EAE0B5]需花费[-]");
        FreeButtonLabel.text = _("确定解散");
    }
}
