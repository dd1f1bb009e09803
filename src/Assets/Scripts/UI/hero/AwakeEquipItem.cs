/*
 * Shows one awakening material slot. SetInfo takes a DictHeroAwaken requirement, looks up the
 * required thing and the player's owned stack, and draws quality sprites with an owned/required
 * count. The requirement is kept so that UpdateView can redraw the slot whenever thing data
 * changes; UpdateView is subscribed to DataLogic.thingHandler from Start until OnDestroy. A click
 * opens the up-star panel for the stored thing, so SetInfo must have run before any click.
 */
using Y4;
using UnityEngine;

/// <summary>
/// 类描述:显示觉醒用的材料
/// </summary>
public class AwakeEquipItem : MonoBehaviour
{
    public UISprite bg;
    public UISprite qualityFrame;
    public UISprite qualityGrain;
    public UILabel stateLabel;
    public UILabel numLabel;
    public UITexture headTexture;

    /// <summary>
    /// Set by SetInfo from conditionObj. ClickHandler reads its id, so it is null until SetInfo
    /// runs.
    /// </summary>
    DictThing thing;
    DictHeroAwaken dictHeroAwaken;

    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = ClickHandler;
        DataLogic.thingHandler += UpdateView;
    }

    void OnDestroy()
    {
        DataLogic.thingHandler -= UpdateView;
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    public void UpdateView()
    {
        // Hidden slots are skipped, so this event does not refresh them.
        if (gameObject == null || !this.gameObject.activeSelf)
        {
            return;
        }

        // There is nothing to redraw until SetInfo has stored a requirement.
        if (dictHeroAwaken != null)
        {
            SetInfo(dictHeroAwaken);
        }
    }

    void ClickHandler(GameObject obj)
    {
        GameObject panel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/upstar/upStar") as GameObject, 0, true);
        panel.GetComponent<UpstarPanelHandler>().SetInfo(thing.id+"",1);
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="dictAwaken"></param>
    public void SetInfo(DictHeroAwaken dictAwaken)
    {
        this.dictHeroAwaken = dictAwaken;
        this.thing = DictManager.getDataById<DictThing>(dictAwaken.conditionObj + "");
        InstPlayerThing playerThing = DataLogic.getThingById(thing.id);
        headTexture.mainTexture = ResManager.getRes("img/things/"+thing.image) as Texture;

        // All three quality sprites are switched on first, so a slot dimmed by an earlier call is
        // restored once the player owns the thing.
        bg.gameObject.SetActive(true);
        qualityFrame.gameObject.SetActive(true);
        qualityGrain.gameObject.SetActive(true);
        if (playerThing != null)
        {
            // Color.white also sets alpha back to 1 after the dimmed state.
            headTexture.color = Color.white;
            DictRp colorRp = DictManager.getDataById<DictRp>(thing.rpId + "");
            bg.spriteName = "mainQualityBg" + colorRp.rpColor;
            qualityFrame.spriteName = "mainQualityFrame" + colorRp.rpColor;
            qualityGrain.spriteName = "mainQualityBg" + colorRp.rpInnerColor;
            // playerThing.num is a string parsed as a float. For example, num "3" against
            // conditionValue 5 shows a red "3/5", and num "5" shows a green "5/5".
            numLabel.text = (float.Parse(playerThing.num) >= dictAwaken.conditionValue ? "[61EA17]" : "[FF0000]") 
                                                 + playerThing.num + "[-]" + "/" + dictAwaken.conditionValue;
            stateLabel.text = "";
        }
        else
        {
            // When the thing is not owned, the quality sprites are hidden, the icon is tinted
            // black at alpha 0.31, the count shows a red 0 over the required amount, and the state
            // label shows the toGet text.
            bg.gameObject.SetActive(false);
            qualityFrame.gameObject.SetActive(false);
            qualityGrain.gameObject.SetActive(false);
            numLabel.text = "[FF0000]" + 0 + "[-]" + "/" + dictAwaken.conditionValue;
            headTexture.color = Color.black;
            headTexture.alpha = 0.31f;
            stateLabel.text = "[EAE0B5]"+CharConfig.Instance.toGet;
        }
    }
}
