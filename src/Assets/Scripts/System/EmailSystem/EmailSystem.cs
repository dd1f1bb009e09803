/*
 * Shows the player's mail. Start sends request "29", and GetEmailList_Handler stores the mails,
 * per-player read records and rewards before OnStart builds one EmailItem per mail. OnReadEmail
 * fills the right panel for the clicked mail and uses its reward count to decide whether the
 * button claims (request "31") or deletes (request "109"). Both successful results end in
 * RepositionGrid, which removes the item for curMailId. curMailId and hasReward are set by
 * OnReadEmail and read by OnDeleteMailClick.
 */
using System.Collections.Generic;
using System;
using Y4;
using UnityEngine;
using I10NLibrary.Extensions;

public class EmailSystem : ExtendedMonoBehaviour
{
    public UIGrid grid;

    public UIGrid rewardGrid;

    public GameObject itemPrefab;

    public GameObject rewardItem;

    public UILabel titleLbl;

    public UILabel contentLbl;

    public UILabel rewardBtnLbl;

    public GameObject emptyPanelGo;

    public GameObject rightPanel;

    public GameObject fullPanel;

    public UILabel senderLbl1;

    public UILabel senderLbl2;

    public GameObject clickTipGo;

    public UILabel getOverLbl;

    public UIScrollView contentView;

    /// <summary>
    /// True when the open mail has at least one reward. It decides whether the button claims or
    /// deletes.
    /// </summary>
    bool hasReward;

    public UILabel tipLb;

    List<InstMail> emailList = new List<InstMail>();

    List<InstPlayerMail> playerEmailList = new List<InstPlayerMail>();

    List<InstMailReward> emailRewardList = new List<InstMailReward>();

    /// <summary>
    /// pid of the mail open in the right panel, or empty before any mail is opened.
    /// </summary>
    string curMailId = string.Empty;

    /// <summary>
    /// One EmailItem per mail still shown. RepositionGrid removes entries from it and lays out what
    /// remains.
    /// </summary>
    List<EmailItem> itemList = new List<EmailItem>();

    void Start()
    {
        clickTipGo.GetComponent<UILabel>().text = "[869fa6]" + CharConfig.Instance.lbName_ClickLook;
        tipLb.text = "[869fa6]" + CharConfig.Instance.lbName_emailInfo;
        Common.netRequest("29", GetEmailList_Handler, true);
    }

    void GetEmailList_Handler(ReponseBody data)
    {
        emailList = data.instMail;
        playerEmailList = data.instPlayerMail;
        emailRewardList = data.instMailReward;

        OnStart();
    }

    void OnStart()
    {
        // A null or empty mail list shows the empty panel and builds no items.
        if (emailList == null || emailList.Count == 0)
        {
            emptyPanelGo.SetActive(true);
            fullPanel.SetActive(false);
            return;
        }

        emptyPanelGo.SetActive(false);
        fullPanel.SetActive(true);

        itemList.Clear();
        Common.ClearChildren(grid.gameObject);
        foreach (var email in emailList)
        {
            GameObject obj = Instantiate(itemPrefab) as GameObject;
            EmailItem item = obj.GetComponent<EmailItem>();
            itemList.Add(item);

            //查找该邮件是否已经阅读
            bool isRead = false;
            // A mail with no matching player record counts as unread. Only isRead "1" counts as
            // read.
            foreach (var playerEmail in playerEmailList)
            {
                if (playerEmail.mailId == email.pid)
                {
                    isRead = playerEmail.isRead == "1" ? true : false;
                    break;
                }
            }
            item.SetInfo(email, isRead, OnReadEmail);
            Common.AddChild(grid.gameObject, obj);
        }

        grid.Reposition();
    }

    void OnReadEmail(int id)
    {
        clickTipGo.SetActive(false);
        rightPanel.SetActive(true);
        contentView.ResetPosition();

        InstMail curEmail = null;

        SoundManager.clickSound();

        //找到该邮件对应的领取附件，没找到表示没有，可以直接删除
        foreach (var em in emailList)
        {
            // The clicked id is compared to pid as a string. The last match found sets the title
            // and content.
            if (em.pid == id.ToString())
            {
                curEmail = em;

                titleLbl.text = em.title;
                contentLbl.text = em.content;
                break;
            }
        }

        curMailId = curEmail.pid;

        // Counts the rewards whose mailId equals the open mail. The count chooses the labels,
        // button text and content rect below.
        int count = 0;
        Common.ClearChildren(rewardGrid.gameObject);
        foreach (var item in emailRewardList)
        {
            if (item.mailId == curMailId)
            {
                GameObject obj = Instantiate(rewardItem) as GameObject;
                RewardItem rItem = obj.GetComponent<RewardItem>();
                rItem.SetInfo(item, true);
                if (obj != null)
                {
                    Common.AddChild(rewardGrid.gameObject, obj);
                }
                count++;
            }
        }

        rewardGrid.Reposition();

        // With no rewards, the author moves to the second label, the button deletes, and the
        // content panel gets a smaller clip rect than in the reward case.
        if (count == 0)
        {
            senderLbl1.text = string.Empty;
            senderLbl2.text = curEmail.author;
            hasReward = false;
            rewardBtnLbl.text = _("删除");
            contentView.panel.SetRect(0, 75, 546, 300);
        }
        else
        {
            senderLbl1.text = curEmail.author;
            senderLbl2.text = string.Empty;
            hasReward = true;
            rewardBtnLbl.text = _("领取");
            contentView.panel.SetRect(0, 0, 546, 457);
        }

        //mailType，1、系统邮件；2、分享通知；3、奖励通知邮件

        rewardBtnLbl.transform.parent.gameObject.SetActive(true);
        getOverLbl.gameObject.SetActive(false);
        // For mail type "3", the button is hidden when there are no rewards. It is also hidden,
        // with the claimed label shown, when the player record has a non-empty rewardTime.
        if (curEmail.mailType == "3")
        {
            if (count == 0)
            {
                rewardBtnLbl.transform.parent.gameObject.SetActive(false);

            }
            var emp = playerEmailList.Find(a => a.mailId == curMailId);
            if (emp != null && !string.IsNullOrEmpty(emp.rewardTime))
            {
                rewardBtnLbl.transform.parent.gameObject.SetActive(false);
                getOverLbl.gameObject.SetActive(true);
                getOverLbl.text = _("已领取");
            }
        }

        // Request "30" is sent each time a mail is opened, with no response handler.
        Common.netRequest("30", null, false, curMailId);
    }

    public void OnDeleteMailClick()
    {
        SoundManager.clickSound();

        if (hasReward)
        {
            Common.netRequest("31", GetEmailReward_Handler, true, curMailId);
        }
        else
        {
            Common.netRequest("109", DeleteMail_Handler, true, curMailId);
        }
    }

    void GetEmailReward_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }

        // Shows this mail's rewards in the reward popup and gives it RepositionGrid as the
        // callback that removes the mail item.
        Common.ShowReward().SetInfo(emailRewardList.FindAll(a => a.mailId.Equals(curMailId)), () => RepositionGrid(), null, null);
    }

    void DeleteMail_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        RepositionGrid();
    }

    /// <summary>
    /// Removes the item whose ItemId matches curMailId. It falls back to the empty panel when none
    /// remain; otherwise it closes the right panel and shows the tip again.
    /// </summary>
    void RepositionGrid()
    {
        var item = itemList.Find(a => a.ItemId.ToString().Equals(curMailId));
        itemList.Remove(item);
        item.gameObject.transform.parent = null;
        Destroy(item.gameObject);

        if (itemList.Count == 0)
        {
            emptyPanelGo.SetActive(true);
            fullPanel.SetActive(false);
        }
        else
        {
            grid.Reposition();

            rightPanel.SetActive(false);
            clickTipGo.SetActive(true);
            for (int i = 0; i < itemList.Count; i++)
            {
                // Sets each position by hand after Reposition, at y = -cellHeight × i. With
                // cellHeight 100, the third item sits at -200.
                itemList[i].transform.localPosition = new Vector3(0, -grid.cellHeight * i, 0);
            }
        }
    }
}
