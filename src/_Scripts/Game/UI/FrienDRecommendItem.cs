/*
 * One row in a friend-recommendation list. SetInfo fills the head, VIP, name, fight value, club
 * and level, and shows the relation state. The apply button sends request "201" with the row's
 * user id. On success SetState hides the button and shows the added text.
 */
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;

public class FrienDRecommendItem : ExtendedMonoBehaviour
{
    public UISprite vipNum;
    public UITexture mainHead;
    public UILabel nameLb;
    public UILabel fightLb;
    public UILabel clubNameLb;
    public UILabel levelLb;
    public GameObject applyBtn;
    public UILabel stateLb;

    private InstFriend instFriend;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(applyBtn).onClick = ClickHandler;
        applyBtn.GetComponentInChildren<UILabel>().text = _("申请");
    }

    void ClickHandler(GameObject obj)
    {
        // SetState runs only when the flag is 1; any other result leaves the row unchanged.
        Common.netRequest("201", delegate(ReponseBody data)
        {
            if(data.flag == 1)
            {
                SetState();
            }
        }, true, new string[] { instFriend.userId });   
    }

    public void SetInfo(InstFriend inst)
    {
        instFriend = inst;
        mainHead.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + inst.headPhotoId) as Texture;
        // The sprite index is one below vipId, so vipId "3" gives "vip2".
        vipNum.spriteName = "vip" + (int.Parse(inst.vipId) - 1);
        nameLb.text = ColorManager.getStrColor("FFCC66", inst.name);
        fightLb.text = ColorManager.getStrColor("61EA17", CharConfig.Instance.arenaFight + " " + (int)(float.Parse(inst.fightValue)));
        // With an empty faction name the club label is left untouched and keeps the prefab's text.
        if (inst.factionName != string.Empty)
        {
            clubNameLb.text = ColorManager.getStrColor("EAE0B5", CharConfig.Instance.rankClubName + ": " + inst.factionName);
        }
        levelLb.text = ColorManager.getStrColor("EAE0B5", CharConfig.Instance.level + "  " + inst.level);
        // State "0" keeps the button with a blank state label. States "1" and "2" hide the button
        // with different texts. Any other value changes neither.
        if(instFriend.state == 0+string.Empty)
        {
            stateLb.text = string.Empty;
        }
        else if(instFriend.state == 1+string.Empty)
        {
            stateLb.text = CharConfig.Instance.addEd;
            applyBtn.SetActive(false);
        }
        else if(instFriend.state == 2+string.Empty)
        {
            stateLb.text = CharConfig.Instance.yjFriend;
            applyBtn.SetActive(false);
        }

    }

    public void SetState()
    {
         applyBtn.SetActive(false);
         stateLb.text = ColorManager.getStrColor("61EA17",CharConfig.Instance.addEd);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
