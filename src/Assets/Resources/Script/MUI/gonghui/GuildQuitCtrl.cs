/*
 * Fills the quit-confirmation button and content labels on Start, passing each source string
 * through the @_ extension before it is shown.
 */
using I10NLibrary.Extensions;
using UnityEngine;

public class GuildQuitCtrl : ExtendedMonoBehaviour {

    public UILabel QuitBtnLabel;
    public UILabel CancelBtnLabel;
    public UILabel ContentLabel;

    void Start()
    {
        QuitBtnLabel.text = "继续退出".@_();
        CancelBtnLabel.text = "取消".@_();
        ContentLabel.text = "[EAE0B5]退出后24小时内  不能加入新公会\n\n进入新公会  个人贡献减半[-]".@_();
    }
}
