using UnityEngine;

/// <summary>
/// 玩家信息面板 (主界面点击头像打开): 头像, 名字, 等级, 经验, VIP, 战力, 玩家ID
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

    void Start()
    {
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
        vipLbl.text = "[EAE0B5]VIP " + (int.Parse(player.vipId) - 1) + "[-]";
        fightLbl.text = "[61EA17]" + CharConfig.Instance.arenaFight + " " + player.teamFighting + "[-]";
        idLbl.text = "[EAE0B5]ID " + player.userId + "[-]";
    }

    void OnDestroy()
    {
        EventManager.UnRegisterHandler(EventName.UpdatePlayerInfo, UpdateInfo);
    }
}
