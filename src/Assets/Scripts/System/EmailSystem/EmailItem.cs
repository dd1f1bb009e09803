/*
 * Fills one mail list row from an InstMail and, when clicked, selects the row's toggle, marks it
 * read and calls the stored callback with the mail's numeric pid.
 */
using System;
using Y4;

public class EmailItem : ClickObject
{
    public UILabel titleLbl;

    public UILabel senderLbl;

    public UILabel dateLbl;

    public UISprite sprite;

    public void SetInfo(InstMail email, bool isRead, Action<int> onEmailClick)
    {
        titleLbl.text = email.title;
        senderLbl.text = CharConfig.Instance.toEmail + email.author;
        // Throws if doTime cannot be parsed as a date.
        dateLbl.text = DateTime.Parse(email.doTime).ToString("yyyy-MM-dd HH:mm:ss");
        sprite.spriteName = isRead ? "read" : "emailIcon";
        ItemId = Int32.Parse(email.pid);
        OnItemClick = onEmailClick;
    }

    void OnSelected()
    {
        GetComponent<UIToggle>().value = true;
        sprite.spriteName = "read";
        OnItemClick(ItemId);
    }

    public override void OnClick()
    {
        OnSelected();
    }
}
