/*
 * Fills the player info panel from GlobalDataManager.player on start and again whenever
 * UpdatePlayerInfo fires, and opens sub-panels or logs out on button clicks; the handler
 * registered in Start is removed again in OnDestroy.
 */
using UnityEngine;

/// <summary>
/// 玩家信息面板 (主界面点击头像打开): 头像, 名字, 等级, 经验, VIP, 战力, 玩家ID; 更换头像, 更换昵称, 兑换码, 注销账号
/// </summary>
public class UserInfoHandler : MonoBehaviour
{
    public UITexture headImg;
    public UILabel nameLbl;
    public UILabel levelLbl;
    public UILabel expLbl;
    public UILabel vipLbl;
    public UILabel fightLbl;
    public UILabel idLbl;
    public UILabel[] btnLbls;

    void Start()
    {
        string[] names = CharConfig.Instance.btnName_userstr1.Split(',');
        // btnName_userstr1 must hold at least as many comma-separated names as there are btnLbls,
        // or indexing names throws.
        for (int i = 0; i < btnLbls.Length; i++) btnLbls[i].text = names[i];
        // Called directly once so the labels are filled before any event arrives.
        UpdateInfo(null);
        EventManager.RegisterHandler(EventName.UpdatePlayerInfo, UpdateInfo);
    }

    void UpdateInfo(CustomEvent e)
    {
        Y4.InstPlayerTeam player = GlobalDataManager.player;
        headImg.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + player.headPhotoId) as Texture;
        nameLbl.text = "[FFCC66]" + player.name + "[-]";
        levelLbl.text = "[EAE0B5]" + CharConfig.Instance.level + "  " + player.level + "[-]";
        expLbl.text = "[EAE0B5]" + player.exp + "[-]";
        // Shows vipId minus one, so vipId "1" displays as VIP 0; int.Parse throws on a non-numeric
        // vipId.
        vipLbl.text = "[EAE0B5]VIP " + (int.Parse(player.vipId) - 1) + "[-]";
        fightLbl.text = "[61EA17]" + CharConfig.Instance.arenaFight + " " + player.teamFighting + "[-]";
        idLbl.text = "[EAE0B5]ID " + player.userId + "[-]";
    }

    public void OnHeadClick() { Open("MUI/headImage"); }
    public void OnNameClick() { Open("MUI/changeName"); }
    public void OnCodeClick() { Open("MUI/redeemCode"); }
    public void OnLogoutClick() { SoundManager.clickSound(); SDKHandler.logout(); }

    void Open(string panel)
    {
        SoundManager.clickSound();
        GameUiHandler.instance.AddToGameUi(ResManager.getRes(panel) as GameObject, 0, false);
    }

    void OnDestroy()
    {
        EventManager.UnRegisterHandler(EventName.UpdatePlayerInfo, UpdateInfo);
    }
}
