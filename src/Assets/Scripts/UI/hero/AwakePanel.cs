/*
 * Main awakening screen for one hero. The SetInfo coroutine shows one line and one inner marker
 * for each met condition and fills a ring by a third for each. The static instance, set in Start,
 * lets other awakening views restart SetInfo after changes, and DataLogic.thingHandler also
 * triggers a redraw. The three condition buttons open AwakeChancePanel on tab 0, 1 or 2. The awake
 * button sends request "192" and redraws on flag 1. SetInfo must run before any click or
 * UpdateView, since both read voInstHero.
 */
using UnityEngine;
using Y4;
using System.Collections;

/// <summary>
/// 类描述:觉醒面板
/// </summary>
public class AwakePanel : MonoBehaviour 
{
	void Start ()
    {
        // Assigned in Start, so AwakePanel.instance is null until this panel's Start has run.
        instance = this;
        UIEventListener.Get(materialBtn).onClick = ClickHandler;
        UIEventListener.Get(taskBtn).onClick = ClickHandler;
        UIEventListener.Get(fightBtn).onClick = ClickHandler;
        UIEventListener.Get(awakeBtn).onClick = ClickHandler;

        // The inner markers start hidden, and SetInfo turns them on per condition.
        materialInner.SetActive(false);
        taskInner.SetActive(false);
        fightInner.SetActive(false);

        DataLogic.thingHandler += UpdateView;
	}

    void ClickHandler(GameObject obj)//进度值是360，每个圈填满就是120
    {
        // Once the hero's isAwaken is anything other than "0", every button click is ignored.
        if (voInstHero.isAwaken != "0")
        {
            return;
        }
        if (obj == materialBtn)
        {
            GameObject panel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/awaken/awakeChancePanel") as GameObject, 0, true);
            AwakeChancePanel awake = panel.GetComponent<AwakeChancePanel>();
            awake.SetInfo(0, voInstHero);
        }
        else if (obj == taskBtn)
        {
            GameObject panel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/awaken/awakeChancePanel") as GameObject, 0, true);
            AwakeChancePanel awake = panel.GetComponent<AwakeChancePanel>();
            awake.SetInfo(1, voInstHero);
        }
        else if (obj == fightBtn)
        {
            GameObject panel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/awaken/awakeChancePanel") as GameObject, 0, true);
            AwakeChancePanel awake = panel.GetComponent<AwakeChancePanel>();
            awake.SetInfo(2, voInstHero);
        }
        else if (obj == awakeBtn)
        {
            //请求网络
            Common.netRequest("192", (body) =>
            {
                // The redraw uses a fresh hero from DataLogic rather than the stored object, and
                // happens only on flag 1.
                if (body.flag == 1)//觉醒
                {
                    StartCoroutine(SetInfo(DataLogic.getHeroById(this.voInstHero.heroId)));
                }
            }, true, this.voInstHero.heroId);
        }
    }

    VoInstHero voInstHero;

    public static AwakePanel instance;
    public GameObject materialBtn;
    public GameObject taskBtn;
    public GameObject fightBtn;
    public GameObject awakeBtn;

    public GameObject materialInner;
    public GameObject taskInner;
    public GameObject fightInner;
    public GameObject line1;
    public GameObject line2;
    public GameObject line3;
    public UISprite fillBg;
    public UILabel infoLb;

    /// <summary>
    /// Each met condition adds 120 out of 360. For example, materials and tasks met but checkpoints
    /// not gives 240/360, a fill of about 0.67.
    /// </summary>
    public IEnumerator SetInfo(VoInstHero vo)
    {
        voInstHero = vo;
        if (voInstHero.isAwaken == "" + 0)
        {//没有完全激活
            float value = 0f;
            if (AwakeLogic.isSourceFull(this.voInstHero.heroId))
            {
                line1.SetActive(true);
                materialInner.SetActive(true);
                value += 120;
            }
            else
            {
                line1.SetActive(false);
                materialInner.SetActive(false);
            }
            if (AwakeLogic.isTaskDone(this.voInstHero.heroId))
            {
                line2.SetActive(true);
                taskInner.SetActive(true);
                value += 120;
            }
            else
            {
                line2.SetActive(false);
                taskInner.SetActive(false);
            }
            if (AwakeLogic.isCheckPointDone(this.voInstHero.heroId))
            {
                line3.SetActive(true);
                fightInner.SetActive(true);
                value += 120;
            }
            else
            {
                line3.SetActive(false);
                fightInner.SetActive(false);
            }
            fillBg.fillAmount = value / 360;
        }
        else
        {
            // For an already awakened hero, all markers are shown and the ring is full, without
            // running the condition checks.
            line1.SetActive(true);
            materialInner.SetActive(true);
            line2.SetActive(true);
            taskInner.SetActive(true);
            line3.SetActive(true);
            fightInner.SetActive(true);
            fillBg.fillAmount = 1;
        }
        infoLb.text = "[869fa6]" + CharConfig.Instance.awakeInfo;
        // The yield comes after all updates, so the drawing happens in the first step that
        // StartCoroutine runs.
        yield return 0;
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
        // An inactive panel skips the redraw. voInstHero must have been set by an earlier SetInfo.
        if (gameObject == null || !this.gameObject.activeSelf)
        {
            return;
        }

        StartCoroutine(SetInfo(this.voInstHero));
    }
}
