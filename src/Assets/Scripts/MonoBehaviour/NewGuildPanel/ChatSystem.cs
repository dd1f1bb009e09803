/*
 * Runs the chat panel over one shared list, GlobalDataManager.chatMessageList, which holds the
 * messages of every channel, and each channel's view filters it by sendType. Start wires the
 * buttons, draws the current channel and has Query poll the chat server every queryInterval
 * seconds; Query appends new messages and redraws when the list size changed. SendClick posts
 * through ChatNetHandler and, on success, appends a local copy and starts the static send
 * cooldown, which CountDown lowers each second. Because the cooldown is static, it carries over
 * when the panel is reopened.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

/// <summary>
/// 聊天面板 (MUI/town/chatPanel): 世界, 公会, 私聊三个频道, 定时查询新消息, 发言有间隔
/// </summary>
public class ChatSystem : ExtendedMonoBehaviour
{
    /// <summary>
    /// 距下次可以发言的秒数
    /// </summary>
    public static int chatDownTimer;

    /// <summary>
    /// 两次发言的间隔 (秒)
    /// </summary>
    public int sendInterval = 10;

    /// <summary>
    /// 查询新消息的间隔 (秒)
    /// </summary>
    public float queryInterval = 5f;

    /// <summary>
    /// 每个频道最多显示的消息数
    /// </summary>
    public int maxShow = 50;

    public GameObject itemPrefab;
    public GameObject content;
    public UIInput input;
    public GameObject sendBtn;
    public UILabel sendLbl;
    public GameObject closeBtn;
    public GameObject worldBtn;
    public GameObject guildBtn;
    public GameObject privateBtn;
    public UILabel targetLbl;

    private ChatType channel = ChatType.World;
    /// <summary>
    /// Holds the size of the shared list at the last redraw, and Query compares against it so it
    /// skips redraws when nothing arrived.
    /// </summary>
    private int shown;
    /// <summary>
    /// The private-chat partner; while it is empty the target label is hidden and private sends are
    /// refused.
    /// </summary>
    private string targetUserId;

    void Start()
    {
        worldBtn.GetComponentInChildren<UILabel>().text = _("世界");
        guildBtn.GetComponentInChildren<UILabel>().text = _("公会");
        privateBtn.GetComponentInChildren<UILabel>().text = _("私聊");
        UIEventListener.Get(sendBtn).onClick = SendClick;
        UIEventListener.Get(closeBtn).onClick = CloseClick;
        UIEventListener.Get(worldBtn).onClick = ChannelClick;
        UIEventListener.Get(guildBtn).onClick = ChannelClick;
        UIEventListener.Get(privateBtn).onClick = ChannelClick;
        ShowTimer();
        ShowChannel(channel);
        InvokeRepeating("Query", queryInterval, queryInterval);
        // Time left from a previous panel keeps counting here.
        if (chatDownTimer > 0)
            InvokeRepeating("CountDown", 1, 1);
    }

    /// <summary>
    /// 打开与某玩家的私聊
    /// </summary>
    public void OpenPrivateChat(string userId)
    {
        targetUserId = userId;
        string targetName = userId;
        // The name falls back to the id, and a private message from that user gives its latest
        // name. The open friend panel's target, when it is the same user, wins over both.
        foreach (ChatMessage msg in ListOf(ChatType.Private))
        {
            if (msg.userId == userId)
                targetName = msg.playerName;
        }
        if (FriendInterflowHandler.instFriend != null && FriendInterflowHandler.instFriend.targetUserId == userId)
            targetName = FriendInterflowHandler.instFriend.name;
        targetLbl.text = string.Format(_("对 {0} 说:"), targetName);
        ShowChannel(ChatType.Private);
    }

    void ChannelClick(GameObject obj)
    {
        SoundManager.clickSound();
        if (obj == guildBtn && GuildHandler.myFaction == null)
        {
            MessageBox.ShowSingle(CharConfig.Instance.friendInfo3);
            return;
        }
        ShowChannel(obj == guildBtn ? ChatType.Guild : obj == privateBtn ? ChatType.Private : ChatType.World);
    }

    /// <summary>
    /// 频道在消息里的编号, 与 ChatNetHandler 发言时的 sendType 相同
    /// </summary>
    static string SendType(ChatType type)
    {
        // For example, Guild maps to "3" and Private to "2", while World and any other type map to
        // "1".
        return type == ChatType.Guild ? "3" : type == ChatType.Private ? "2" : "1";
    }

    /// <summary>
    /// 收到的消息 (GlobalDataManager.chatMessageList, 各频道都在其中) 中该频道的
    /// </summary>
    List<ChatMessage> ListOf(ChatType type)
    {
        return GlobalDataManager.chatMessageList.FindAll(msg => msg.sendType == SendType(type));
    }

    void ShowChannel(ChatType type)
    {
        channel = type;
        shown = GlobalDataManager.chatMessageList.Count;
        targetLbl.gameObject.SetActive(type == ChatType.Private && !string.IsNullOrEmpty(targetUserId));
        Common.ClearChildren(content);
        List<ChatMessage> list = ListOf(type);
        float offset = 0;
        // Only the last maxShow messages are drawn: 80 messages with maxShow 50 start at index 30.
        // offset is carried by ref from one item to the next.
        for (int i = Math.Max(0, list.Count - maxShow); i < list.Count; i++)
        {
            GameObject go = NGUITools.AddChild(content, itemPrefab);
            go.GetComponent<ChatItem>().SetInfo(list[i], ref offset);
        }
    }

    void Query()
    {
        Common.ChatQuery(channel, delegate(ResponseBodyChat data)
        {
            if (data == null || data.flag == 0)
                return;
            GlobalDataManager.chatMessageList.AddRange(data.chatMessage);
            // this != null tests the Unity object, because the reply may arrive after the panel
            // was destroyed; the shared list still gets the messages.
            if (this != null && GlobalDataManager.chatMessageList.Count != shown)
                ShowChannel(channel);
        });
    }

    void SendClick(GameObject obj)
    {
        SoundManager.clickSound();
        string text = input.value == null ? string.Empty : input.value.Trim();
        if (text == string.Empty)
            return;
        if (chatDownTimer > 0)
        {
            MessageBox.ShowSingle(string.Format(_("{0}秒后才能再次发言"), chatDownTimer));
            return;
        }
        if (channel == ChatType.Private && string.IsNullOrEmpty(targetUserId))
        {
            MessageBox.ShowSingle(_("请先选择私聊的玩家"));
            return;
        }
        // The channel is captured now, so a channel switch before the reply still tags the message
        // with the channel it was sent to.
        ChatType type = channel;
        new GameObject("chatHandler").AddComponent<ChatNetHandler>().request(type, delegate(ResponseBodyChat data)
        {
            if (data == null || data.flag == 0)
                return;
            // A local copy is built from the player's data and added to the shared list, so the
            // sender sees the message without waiting for a poll.
            ChatMessage msg = new ChatMessage();
            InstPlayerTeam player = GlobalDataManager.player;
            msg.userId = player.userId;
            msg.playerName = player.name;
            msg.level = player.level;
            msg.vipId = player.vipId;
            msg.headPhotoId = player.headPhotoId;
            msg.chatMsg = text;
            msg.timeMillion = DateTime.Now.ToString();
            msg.sendType = SendType(type);
            GlobalDataManager.chatMessageList.Add(msg);
            // The list is updated even if the panel was closed meanwhile, but clearing the input
            // and starting the cooldown both need the live panel.
            if (this == null)
                return;
            input.value = string.Empty;
            chatDownTimer = sendInterval;
            ShowTimer();
            // Cancels any running countdown first, so two repeating invokes never run together.
            CancelInvoke("CountDown");
            InvokeRepeating("CountDown", 1, 1);
            if (channel == type)
                ShowChannel(type);
        }, true, type == ChatType.Private ? targetUserId : null, text);
    }

    void CountDown()
    {
        if (chatDownTimer > 0)
            chatDownTimer--;
        if (chatDownTimer <= 0)
            CancelInvoke("CountDown");
        ShowTimer();
    }

    void ShowTimer()
    {
        sendLbl.text = chatDownTimer > 0 ? chatDownTimer + "s" : _("发送");
    }

    void CloseClick(GameObject obj)
    {
        SoundManager.clickSound();
        GameUiHandler.instance.RemoveToGameUi(gameObject);
    }
}
