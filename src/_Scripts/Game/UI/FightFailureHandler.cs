/*
 * Battle-failure panel. Start shows the localized message, plays the failure sound and wires a
 * background click. The click sends BattleExit. For battle type 21 it then exits through the arena
 * handler; otherwise it removes the panel and loads the scene recorded before the battle.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class FightFailureHandler : ExtendedMonoBehaviour
{
    public GameObject uiBg;
    public UILabel battleFail;

    // Use this for initialization
    void Start()
    {
        battleFail.text = "[EAE0B5]" + _("失败没什么大不了,勇士请再来一次!");
        SoundManager.play("fightFail", gameObject, true, true);
        UIEventListener.Get(uiBg).onClick = ClickHandler;
    }

    void ClickHandler(GameObject obj)
    {
        // Unhooking first means a second click can't send BattleExit again.
        UIEventListener.Get(uiBg).onClick = null;
        SoundManager.clickSound();
        EventManager.SendEvent(new BattleExit());
        if(BattleHandler.battleType == 21)
        {
            BloodArenaHandler.Instance.ExitBattle();
            GameUiHandler.instance.RemoveToGameUi(gameObject, 0);
        }
        else
        {
            GameUiHandler.instance.RemoveToGameUi(gameObject, 0);
            // The callback runs after the scene loads, and only battle type 43 shows the UI list
            // again there.
            SceneManager.LoadScene(BattleConst.oldeSceneName, delegate{
                if(BattleHandler.battleType == 43)
                {
                	GameUiHandler.instance.uiListShowHandler();
                }
            });
        }
    }

}
