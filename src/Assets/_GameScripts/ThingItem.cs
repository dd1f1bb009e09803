/*
 * Represents one owned thing that a player can put toward a FumoHandler operation, and tracks how
 * many units are committed in costNum. Clicking the item adds one while the count is below the
 * owned amount and the handler's CheckCanFumo allows it; clicking removeIcon takes one away.
 * Holding either button long enough makes Update switch to a repeat mode, which PressTimeHandler
 * applies every 0.2 s until release. Every change calls ChangeSlider on the handler, and SetNum
 * refreshes the count.
 */
using UnityEngine;

public class ThingItem : MonoBehaviour
{
    public UISprite bg;
    public UISprite frame;
    public UILabel num;
    public UITexture icon;
    public GameObject removeIcon;

    /// <summary>
    /// Repeat adding is active; Update sets this after a long hold.
    /// </summary>
    bool isPressAdd;

    /// <summary>
    /// The item is currently held, and Update is counting frames in timeAdd.
    /// </summary>
    bool isOnPressAdd;

    int timeAdd;

    bool isPressRemove;

    bool isOnPressRemove;

    int timeRemove;

    public Y4.InstPlayerThing voThings;
    public DictThing dictThing;

    FumoHandler fh;

    public int costNum;

    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = ClickItemHandler;
        UIEventListener.Get(this.removeIcon).onClick = ClickItemHandler;

        UIEventListener.Get(this.gameObject).onPress = PressItemHandler;
        UIEventListener.Get(this.removeIcon).onPress = PressItemHandler;

        // Ticks start at once and SetNum reads voThings, so SetInfo must run before the first
        // tick.
        InvokeRepeating("PressTimeHandler", 0, 0.2f);
    }

    void ClickItemHandler(GameObject obj)
    {
        SoundManager.clickSound();
        if (obj == this.gameObject)
        {
            if (costNum < int.Parse(voThings.num) && fh.CheckCanFumo())
            {
                costNum++;
                fh.ChangeSlider();
            }
        }
        else if (obj == removeIcon)
        {
            if (costNum > 0)
            {
                costNum--;
                fh.ChangeSlider();
            }
        }

        SetNum();
    }

    void PressItemHandler(GameObject obj, bool isPress)
    {
        if (obj == gameObject)
        {
            if (isPress)
            {
                isOnPressAdd = true;
            }
            else
            {
                isOnPressAdd = false;
                isPressAdd = false;
            }
        }
        else if (obj == removeIcon)
        {
            if (isPress)
            {
                isOnPressRemove = true;
            }
            else
            {
                isOnPressRemove = false;
                isPressRemove = false;
            }
        }
    }

    /// <summary>
    /// A hold turns into repeat on its 32nd frame: frames 1 to 31 raise timeAdd to 31, and the next
    /// frame sets the repeat flag and resets the counter.
    /// </summary>
    void Update()
    {
        if (isOnPressAdd)
        {
            if (timeAdd <= 30)
            {
                timeAdd++;
            }
            else
            {
                isPressAdd = true;
                timeAdd = 0;
                isOnPressAdd = false;
            }
        }

        if (isOnPressRemove)
        {
            if (timeRemove <= 30)
            {
                timeRemove++;
            }
            else
            {
                isPressRemove = true;
                timeRemove = 0;
                isOnPressRemove = false;
            }

        }
    }

    void PressTimeHandler()
    {
        if (isPressAdd)
        {
            if (costNum < int.Parse(voThings.num) && fh.CheckCanFumo())
            {
                costNum++;
                fh.ChangeSlider();
            }
        }

        if (isPressRemove)
        {
            if (costNum > 0)
            {
                costNum--;
                fh.ChangeSlider();
            }

            // Once nothing is left to remove, repeat removal stops as if the button were released.
            if (costNum == 0)
            {
                PressItemHandler(removeIcon, false);
            }
        }

        SetNum();
    }

    private void SetNum()
    {
        this.num.text = costNum + "/" + voThings.num;
        // The label reads committed/owned, e.g. "3/10"; removeIcon is hidden at zero so it can't
        // be pressed.
        if (costNum <= 0)
        {
            this.removeIcon.SetActive(false);
        }
        else
        {
            this.removeIcon.SetActive(true);
        }
    }

    public void SetInfo(Y4.InstPlayerThing vo, FumoHandler hand)
    {
        this.fh = hand;
        this.voThings = vo;
        // Each new binding starts with nothing committed.
        this.costNum = 0;

        this.dictThing = DictManager.getDataById<DictThing>(this.voThings.thingId + "");

        this.bg.spriteName = "mainQualityBg" + ColorManager.getRpColorByRpId(dictThing.rpId+"");
        this.frame.spriteName = "mainQualityFrame" + ColorManager.getRpColorByRpId(dictThing.rpId+"");

        this.icon.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + this.dictThing.image) as Texture;

        SetNum();
    }
}
