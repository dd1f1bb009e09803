/*
 * Shows a hero's equipment slots and one button that either equips every empty slot at once or
 * raises the hero's equipment rank. SetInfo looks up the equipment rows for the hero's heroId and
 * rpId, hands row i to slot i, and wires slot clicks. CheckCanLevelUp then sets the button's label
 * and glow effect. UpLevelHandler chooses the request depending on whether every slot holds an
 * equip. Each server callback updates shared hero data and then refreshes this panel and the
 * heroes panel. The static newEquipList keeps the equip ids from the last one-key equip response.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

#pragma warning disable 109
public class EquipPanelHandler : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared by every instance; it is cleared and refilled only by
    /// OneKeyEquipResule.
    /// </summary>
    public static ArrayList newEquipList = new ArrayList();
    public List<EquipItem> itemList = new List<EquipItem>();
    public GameObject upLevel;
    public VoInstHero instHero;
    private GameObject effGo = null;

    void Start() {
        UIEventListener.Get(upLevel).onClick = UpLevelHandler;
    }

    public IEnumerator SetInfo(VoInstHero vo) {
        // The rest of the setup runs one frame later, so callers must start this through
        // StartCoroutine.
        yield return 0;
        instHero = vo;
        ArrayList list = DictManager.findData<DictHeroEquip>(new string[] { "heroId", "rpId" }, new object[] { instHero.heroId, instHero.rpId });
        // Slot i takes row i, so the lookup must return at least itemList.Count rows or the
        // indexing throws.
        for (int i = 0; i < itemList.Count; i++) {
            itemList[i].SetInfo(list[i] as DictHeroEquip, instHero);
            UIEventListener.Get(itemList[i].gameObject).onClick = ItemClickhandler;
        }
        CheckCanLevelUp();
    }

    void ItemClickhandler(GameObject obj) {
        // Reports the click to the guide only while guide step 4 is active and a guide object
        // exists.
        if (GuideHandler.currentId == 4 && GuideHandler.guideObj != null) {
            GuideHandler.guideObj.GetComponent<GuideHandler>().ButtonClick(this.gameObject);
        }
        SoundManager.clickSound();
        EquipItem item = obj.GetComponent<EquipItem>();
        // These two equipment ids only show the unopened message and open no panel.
        if (item.dictEquip.id == "698" || item.dictEquip.id == "699") {
            MessageBox.ShowSingle(CharConfig.Instance.unOpen);
            return;
        }
        // For State 0, an equip with rpId above 1 opens the fumo panel and rpId 1 or below opens
        // the compose panel; any other state always opens the compose panel.
        if (item.State == 0) {
            if (item.dictEquip.rpId > 1) {
                if (HerosPanelHandler.instance != null)
                    HerosPanelHandler.instance.ShowEffect(false);
                GameObject fumoPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/fumo") as GameObject, 0, false);
                fumoPanel.GetComponent<FumoHandler>().SetInfo(instHero, item.dictheroEquip, item.State);
            } else {
                if (HerosPanelHandler.instance != null)
                    HerosPanelHandler.instance.ShowEffect(false);
                GameObject composePanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/composePanel") as GameObject, 0, true);
                composePanel.GetComponent<ComposePanelHandler>().SetInfo(instHero, item.dictheroEquip, item.State);
            }
        } else {
            if (HerosPanelHandler.instance != null)
                HerosPanelHandler.instance.ShowEffect(false);
            GameObject composePanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/composePanel") as GameObject, 0, true);
            composePanel.GetComponent<ComposePanelHandler>().SetInfo(instHero, item.dictheroEquip, item.State);
        }
    }

    void UpLevelHandler(GameObject obj) {
        // The collider stays off for 1.5 seconds until RefuseNormal turns it back on, so repeated
        // clicks in that window send no extra requests.
        upLevel.GetComponent<BoxCollider>().enabled = false;
        this.Invoke("RefuseNormal", 1.5f);
        SoundManager.clickSound();
        // The flag stays true only if every slot has voheroEquip; with no slots at all it also
        // stays true, which sends the rank-up request.
        bool flag = true;
        for (int i = 0; i < itemList.Count; i++) {
            if (itemList[i].voheroEquip == null)
                flag = false;
        }
        if (flag) {
            Common.netRequest("17", LevelUpEquipResult, true, new string[] { instHero.heroId });
        } else {
            Common.netRequest("112", OneKeyEquipResule, false, new string[] { instHero.pid });
        }
    }

    void RefuseNormal() {
        upLevel.GetComponent<BoxCollider>().enabled = true;
    }

    void OneKeyEquipResule(Y4.ReponseBody data) {
        if (data.flag == 1) {
            // A successful reply with an empty list only shows the no-equip message and changes
            // nothing.
            if (data.instHeroEquip.Count <= 0) {
                MessageBox.ShowSingle(CharConfig.Instance.noEquip);
                return;
            }
            DataLogic.addHeroEquip(data.instHeroEquip, false);
            ArrayList eqpList = new ArrayList();
            // The static list is emptied first so it holds only this response's equip ids.
            newEquipList.RemoveRange(0, newEquipList.Count);
            for (int i = 0; i < data.instHeroEquip.Count; i++) {
                newEquipList.Add(data.instHeroEquip[i].equipId);
                // Each instance equipId is mapped to its DictHeroEquip row, and that row's equipId
                // is what gets passed to ShowEquipAddProp.
                DictHeroEquip dictEquip = DictManager.getDataById<DictHeroEquip>(data.instHeroEquip[i].equipId);
                eqpList.Add(dictEquip.equipId);
            }
            HerosLogic.ShowEquipAddProp(eqpList, instHero.dictHero.heroTypeId + "");
            DataLogic.addTings(new ArrayList());
            CheckCanLevelUp();
            if (HerosPanelHandler.instance != null) {
                HerosPanelHandler.instance.UpDatePanel(instHero);
                HerosPanelHandler.instance.model.SendMessage("playerAnimation", "Idle3");
            }
        }
    }
    void LevelUpEquipResult(Y4.ReponseBody data) {
        if (data.flag == 1) {
            SoundManager.play("heroUpLevel", 3);
            // This is a local variable, not the effGo field, so CheckCanLevelUp never destroys it.
            GameObject effGo =
                            NGUITools.AddChild(gameObject,
                                              ResManager.getRes("heros/effect/Efc_UI_renwu_shengji") as GameObject);
            effGo.AddComponent<EffectPlayOnDestroy>();
            effGo.transform.localPosition = new Vector3(-110.5f, 47.05f, 0);

            ArrayList eqpList = new ArrayList();
            for (int i = 0; i < itemList.Count; i++) {
                eqpList.Add(itemList[i].dictEquip.id);
            }
            HerosLogic.ShowEquipAddProp(eqpList, instHero.dictHero.heroTypeId + "");
            // The hero is reloaded from DataLogic, and SetInfo runs again so the slots pick up the
            // rows for the new rpId.
            instHero = DataLogic.getHeroById(instHero.heroId);
            StartCoroutine(SetInfo(instHero));
            if (HerosPanelHandler.instance != null) {
                HerosPanelHandler.instance.UpDatePanel(instHero);
                HerosPanelHandler.instance.model.SendMessage("playerAnimation", "Idle3");
            }
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/upstar/operate") as GameObject, 0, false);
            // After one second, WaitFo swaps the "operate" overlay for the success panel.
            Invoke("WaitFo", 1);
        }
    }
    void WaitFo() {
        // The overlay is found by its object name, so a renamed prefab instance would be left on
        // screen.
        GameObject opt = GameObject.Find("operate");
        if (opt != null) {
            GameUiHandler.instance.RemoveToGameUi(opt, 0f);
        }
        if (HerosPanelHandler.instance != null)
            HerosPanelHandler.instance.ShowEffect(false);
        GameObject upS = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/upstar/UpEquipLevelSuccessPanel") as GameObject, 0, false);
        upS.GetComponent<UpEquipLevelSuccessPanel>().SetInfo(instHero);
    }
    void CheckCanLevelUp() {
        // The button is shown again first, because the max-rank case below hides it.
        upLevel.SetActive(true);
        // Any previous glow is destroyed before a new one may be created, so at most one glow
        // hangs under the button.
        if (effGo != null)
            Destroy(effGo);
        effGo = null;
        bool flag = true;
        for (int i = 0; i < itemList.Count; i++) {
            if (itemList[i].voheroEquip == null)
                flag = false;
        }
        if (flag) {
            // Looks up the rows for the next rank; rpId must be numeric or int.Parse throws.
            ArrayList list = DictManager.findData<DictHeroEquip>(new string[] { "heroId", "rpId" }, new object[] { instHero.heroId, int.Parse(instHero.rpId) + 1 });
            // The button is hidden when no next-rank rows exist or rpId is already 10 or more. For
            // example, rpId "10" hides it even if rows for 11 exist.
            if (list.Count <= 0 || int.Parse(instHero.rpId) >= 10) {
                upLevel.SetActive(false); return;
            }
            upLevel.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_uplevelEquip;
            effGo = Instantiate(ResManager.getRes("eff/Efc_UI_renwu_jiangli_anniu") as Object) as GameObject;
            Common.AddChild(upLevel, effGo, false);
            Common.GetComponent<UIParticleDepth>(effGo);
            effGo.transform.localScale = new Vector3(384, 384, 384);
        } else {
            upLevel.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_onekeyEquip;
        }
    }
}
