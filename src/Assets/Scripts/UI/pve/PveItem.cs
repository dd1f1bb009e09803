/*
 * One mode card. PveBattleSystem calls SetInfo with its id, open state, click callback and an
 * effect prefab. Closed cards are greyed with fixed tints and their button is disabled. Open cards
 * get an instance of the effect under the image.
 */
using System;
using UnityEngine;

public class PveItem : ClickObject
{

    public UITexture img;
    public UILabel openDateLbl;
    public UILabel rewardExplainLbl;
    public UILabel useHeroExplainLbl;
    public UISprite titleSprite;
    public GameObject highLightGo;
    UIButton btn;
    /// <summary>
    /// Muted tints, one for each part of a closed card.
    /// </summary>
    Color imgColor = new Color(120f / 255f, 120f / 255f, 120f / 255f);
    Color dateColor = new Color(130f / 255f, 130f / 255f, 130f / 255f);
    Color rewardColor = new Color(126f / 255f, 101f / 255f, 3f / 255f);
    Color usedColor = new Color(120f / 255f, 8f / 255f, 9f / 255f);
    Color titleColor = new Color(130f / 255f, 123f / 255f, 78f / 255f);

    private void Awake()
    {
        btn = gameObject.GetComponent<UIButton>();
        // Starts disabled so the card can't be clicked until SetInfo marks it open.
        btn.isEnabled = false;
    }
    public void SetInfo(int id, bool isOpen, Action<int> onClick, UnityEngine.Object obj)
    {
        this.ItemId = id;
        // The callback is stored in the inherited OnItemClick next to ItemId.
        OnItemClick = onClick;
        btn.isEnabled = isOpen;
        gameObject.GetComponent<UIButton>().enabled = isOpen;
        if (!isOpen)
        {
            highLightGo.SetActive(false);
            img.color = imgColor;
            openDateLbl.color = dateColor;
            rewardExplainLbl.color = rewardColor;
            useHeroExplainLbl.color = usedColor;
            titleSprite.color = titleColor;
        }
        if (isOpen)
        {
            GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
            Common.AddChild(img.gameObject, go, true);
            go.transform.localScale = new Vector3(384f, 384f, 384f);
        }
	}
}
