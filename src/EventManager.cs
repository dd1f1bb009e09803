/*
 * Defines the event names, an event base class that carries one name, one subclass per name (some
 * with a payload), and a static queued dispatcher. Callers register handlers per name with
 * RegisterHandler, post events with SendEvent, and the events are delivered later by calls to
 * Update. Each Update call dispatches at most one event, so N queued events need N calls. The
 * handler table and the queue are static and shared by every caller. Handlers receive the base
 * type and must cast it to read the payload.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Y4;

/// <summary>
/// Each value is a key in the handler table, and each event subclass passes exactly one of them to
/// the base constructor.
/// </summary>
public enum EventName
{
	ChangeName,
	ChangeAvatar,
	ChangeRemainCount,
	ChangeServer,
	HoldPlace,
	ShopBuy,
	NonePlacePvpHold,
	BattleWin,
	TiamathShopBuy,
	BattleExit,
	UpdatePlayerInfo,
	RedPoint,
	CloseVipPanel,
	AwakeUpdate,
	CloseCBActivityPanel,
	BuyGoldOrPhysic,
	AutoUpScrollView,
	SelectHero,
	ResetKingShieldInfo,
	RechargeCallback
}
public abstract class CustomEvent
{
	/// <summary>
	/// The dispatcher uses this name to choose which registered handlers receive the event.
	/// </summary>
	public EventName Name;

	public CustomEvent(EventName name )
	{
		Name = name;
	}
}
public class ChangeNameEvent : CustomEvent
{
	public string TeamName;
	
	public ChangeNameEvent(string teamName) : base(EventName.ChangeName)
	{
		TeamName = teamName;
	}
}
public class ChangeAvatarEvent : CustomEvent
{
	public int AvatarId;
	
	public ChangeAvatarEvent(int avatarId) : base(EventName.ChangeAvatar)
	{
		AvatarId = avatarId;
	}
}
public class ChangeRemainCountEvent : CustomEvent
{
	public int Num;
	
	public ChangeRemainCountEvent(int num) : base(EventName.ChangeRemainCount)
	{
		Num = num;
	}
}
public class ChangeServerEvent : CustomEvent
{
	public string Id;
	
	public ChangeServerEvent(string id) : base(EventName.ChangeServer)
	{
		Id = id;
	}
}
public class HoldPlaceEvent: CustomEvent
{
    public InstSpaceVoidPVP HoldInfo;
    public HoldPlaceEvent(InstSpaceVoidPVP holdInfo) : base(EventName.HoldPlace)
	{
		HoldInfo = holdInfo;
	}
}
public class ShopBuyEvent : CustomEvent
{   
	public ShopItem ShopBuyItem;
	
	public ShopBuyEvent(ShopItem shopBuyItem) : base(EventName.ShopBuy)
	{
		ShopBuyItem = shopBuyItem;
	}
}
public class NonePlacePvpHoldEvent: CustomEvent
{
    public NonePlacePvpHoldEvent() : base(EventName.NonePlacePvpHold)
	{
		
	}
}
public class TiamathShopBuyEvent: CustomEvent
{   
	public int moneyCount;
	
	public TiamathShopBuyEvent(int count) : base(EventName.TiamathShopBuy)
	{
		this.moneyCount = count;
	}
}
public class BattleWinEvent: CustomEvent
{
	public BattleWinEvent() : base(EventName.BattleWin)
	{
		
	}
}
public class BattleExit:CustomEvent
{
	public BattleExit():base(EventName.BattleExit)
	{

    }
}
public class PlayerInfoEvent:CustomEvent
{
	public PlayerInfoEvent():base(EventName.UpdatePlayerInfo)
	{

    }
}
public class RedPointEvent:CustomEvent
{
	public RedPointEvent():base(EventName.RedPoint)
	{

    }
}
public class CloseVipPanelEvent:CustomEvent
{
    public CloseVipPanelEvent():base(EventName.CloseVipPanel)
    {

    }
}
public class AwakeUpdateEvent : CustomEvent
{
    public AwakeUpdateEvent():base(EventName.AwakeUpdate)
    {
        
    }
}
public class CloseCBActivityPanelEvent:CustomEvent
{
	public CloseCBActivityPanelEvent():base(EventName.CloseCBActivityPanel)
	{

    }
}
public class BuyGoldOrPhysicEvent:CustomEvent
{
	public BuyGoldOrPhysicEvent():base(EventName.BuyGoldOrPhysic)
	{

    }
}    
public class AutoUpScrollViewEvent : CustomEvent
{
    public AutoUpScrollViewEvent():base(EventName.AutoUpScrollView)
	{

    }
}
public class SelectHeroEvent:CustomEvent
{
    public List<GEHero> heroIds;
    public SelectHeroEvent(List<GEHero> _heroIds) : base(EventName.SelectHero)
    {
        // heroIds ends up holding the caller's own list reference, including null, because the
        // list created here is replaced on the next line.
        heroIds = new List<GEHero>();
        heroIds =  _heroIds;
    }
}
public class ResetKingShieldInfoEvent : CustomEvent
{
    public ResetKingShieldInfoEvent() : base(EventName.ResetKingShieldInfo)
    {
        
    }
}
public class RechargeCallbackEvent : CustomEvent
{
    public RechargeCallbackEvent() : base(EventName.RechargeCallback)
    {
        
    }
}
/// <summary>
///	自定义事件管理器
/// </summary>
public class EventManager {
	//key: event name; value:  event handler
	private static  Dictionary<EventName, Action<CustomEvent>> eventDic = new Dictionary<EventName, Action<CustomEvent>>();
	/// <summary>
	/// Events wait here, first in first out, between SendEvent and Update.
	/// </summary>
	private static Queue<CustomEvent> eventQueue = new Queue<CustomEvent>();
	
	/// <summary>
	/// update函数，处理事件，出队函数后分发到对应的处理函数
	/// </summary>
    public static void Update()
    {
        if (eventQueue.Count == 0)
        {
            return;
        }
        // The name is checked again at dispatch because UnRegisterHandler may have removed it
        // after the event was queued, in which case the event is dropped silently.
        CustomEvent evt = eventQueue.Dequeue();
        if (eventDic.ContainsKey(evt.Name))
        {
            // The stored delegate may combine several handlers, and all of them run in
            // registration order; if one throws, the later ones do not run.
            eventDic[evt.Name](evt);
        }
    }
	/// <summary>
	/// 发送事件到事件队列
	/// </summary>
	public static void SendEvent(CustomEvent e)
	{
		if (e == null)
		{
			return;
		}
		// An event sent while its name has no handler is logged and discarded, never queued, so a
		// handler registered later will not receive it.
		if (!eventDic.ContainsKey(e.Name))
		{
			Debug.LogWarning("no handler for event: "+e.Name);
			return;
		}
		eventQueue.Enqueue(e);
	}
	
	/// <summary>
	/// 注册事件
	/// </summary>
	public static void RegisterHandler(EventName name, Action<CustomEvent> handler)
	{
		if (!eventDic.ContainsKey(name))
		{
			// The entry starts as null so that the += below yields just this handler.
			eventDic.Add(name, null);
		}
		// Registering the same handler twice adds it twice, so it then runs twice for each event.
		eventDic[name] += handler;
	}
	
	/// <summary>
	/// 取消注册
	/// </summary>
	public static void  UnRegisterHandler(EventName name, Action<CustomEvent> handler)
	{
		if (eventDic.ContainsKey(name))
		{
			// This removes one occurrence of the handler. Once none remain the delegate is null
			// and the entry is deleted, so later sends of that name are warned about and dropped.
			eventDic[name] -= handler;
			if (eventDic[name] == null)
			{
				eventDic.Remove(name);
			}
		}
	}
}
