/*
 * Shows the outcome of an arena battle. SetInfo switches the win or loss visuals, sound and rank
 * text, and starts a coroutine that fills the grid with one hero card per frame. Clicking the
 * background then sends the battle-end events, loads the town scene and removes this panel from
 * the game UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;

public class ArenaFightResultHandler : MonoBehaviour {
    public UILabel infoLabel;
    public UILabel tipLabel;
    public UIGrid grid;
    public GameObject uiBg;
    public static InstPVPTeam instPVPTeam;
    public UISprite leftlight;
    public UISprite rightlight;
    public UISprite resultlight;
    public GameObject effect;
    public UITexture fightWin;
    void Start() {
        // Clicking the background closes the result screen through ClickHandler.
        UIEventListener.Get(uiBg).onClick = ClickHandler;
    }
    public void SetInfo(ReponseBody data, ArrayList list, string isWin) {
        StartCoroutine(LoadItem(list));
        // Only the exact string "1" counts as a win; any other value, including null, takes the
        // loss branch.
        if (isWin == "1") {
            resultlight.gameObject.SetActive(false);
            fightWin.gameObject.SetActive(true);
            effect.SetActive(true);
            SoundManager.play("fightWin", gameObject, true, true);
            // The no-change text is shown whenever a FriendHandler instance exists, after its
            // friend info is refreshed, or when the first singleParam's indexOrder is "0";
            // otherwise indexOrder is shown as the new rank.
            if (FriendHandler.instance != null || data.singleParam[0].indexOrder == "0") {
                if (FriendHandler.instance != null) {
                    FriendHandler.instance.UpdateFriendInfo();
                }
                infoLabel.text = "[FFCC66]" + CharConfig.Instance.arenaNoChange;
            } else {
                infoLabel.text = "[FFCC66]" + CharConfig.Instance.arenaRankUp + " [FFDE00]" + data.singleParam[0].indexOrder +
                    "[-]";
            }
            tipLabel.text = "[EAE0B5]" + CharConfig.Instance.arenaAwardTip;
            leftlight.spriteName = "winLight";
            rightlight.spriteName = "winLight";
            // effect
            GameObject effectPrefab = ResManager.getRes("MUI/arena/Efc_UI_paiming") as GameObject;
            // The rank effect is parented to infoLabel and shifted 300 units to its left.
            GameObject addPrefab = NGUITools.AddChild(infoLabel.gameObject, effectPrefab);
            addPrefab.transform.localPosition = new Vector3(-300f, 0, 0);
        } else {
            resultlight.gameObject.SetActive(true);
            fightWin.gameObject.SetActive(false);
            effect.SetActive(false);
            SoundManager.play("fightFail", gameObject, true, true);
            infoLabel.text = "[FFCC66]" + CharConfig.Instance.arenaNoChange;
            tipLabel.text = "[EAE0B5]" + CharConfig.Instance.arenaAwardTip;
            leftlight.spriteName = "failBg";
            rightlight.spriteName = "failBg";
            resultlight.spriteName = "faile";
        }
    }
    IEnumerator LoadItem(ArrayList list) {
        // Each element of list is cast to InstHero, so any other element type throws; one card is
        // added and the grid repositioned per frame.
        for (int i = 0; i < list.Count; i++) {
            GameObject effectPrefab = ResManager.getRes("MUI/arena/arenaHeroItem") as GameObject;
            GameObject addPrefab = NGUITools.AddChild(grid.gameObject, effectPrefab);
            addPrefab.GetComponent<ArenaHeroItem>().SetInfo((InstHero)list[i]);
            grid.Reposition();
            yield return 0;
        }
    }
    void ClickHandler(GameObject obj) {
        SoundManager.clickSound();
        // Both events go out before the scene load; ArenaPanelHandler listens for BattleExit and
        // re-requests its data with request "48".
        EventManager.SendEvent(new BattleWinEvent());
        EventManager.SendEvent(new BattleExit());
        SceneManager.LoadScene(SceneName.town);
        GameUiHandler.instance.RemoveToGameUi(gameObject);
    }
}
