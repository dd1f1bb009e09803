/*
 * Sets the localized captions of the eight guild-management buttons once in Start. It finds each
 * button's child named "Label" and passes the Chinese source text through the _ translation
 * helper.
 */
using I10NLibrary.Extensions;
using UnityEngine;
class GuildManagerPanel : ExtendedMonoBehaviour
{
    public GameObject Btn_rhsq;
    public GameObject Btn_zrhz;
    public GameObject Btn_cygl;
    public GameObject Btn_jsgh;
    public GameObject Btn_ggtx;
    public GameObject Btn_xggg;
    public GameObject Btn_ggmc;
    public GameObject Btn_sqsz;
    void Start()
    {
        // FindChild returns null when a button has no "Label" child. The GetComponent call then
        // throws, and the captions after that line stay unset.
        Btn_rhsq.transform.FindChild("Label").GetComponent<UILabel>().text = _("入会申请");
        Btn_zrhz.transform.FindChild("Label").GetComponent<UILabel>().text = _("转让会长");
        Btn_cygl.transform.FindChild("Label").GetComponent<UILabel>().text = _("成员管理");
        Btn_jsgh.transform.FindChild("Label").GetComponent<UILabel>().text = _("解散公会");
        Btn_ggtx.transform.FindChild("Label").GetComponent<UILabel>().text = _("更改头像");
        Btn_xggg.transform.FindChild("Label").GetComponent<UILabel>().text = _("修改公告");
        Btn_ggmc.transform.FindChild("Label").GetComponent<UILabel>().text = _("更改名称");
        Btn_sqsz.transform.FindChild("Label").GetComponent<UILabel>().text = _("申请设置");
    }
}
