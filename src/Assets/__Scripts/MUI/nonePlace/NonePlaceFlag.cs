/*
 * Represents one of the five level markers on the map page. The controller calls SetInfo with a
 * level and a VoidPlaceLevelState, which picks the colour and flag sprites, and OnClick acts on
 * that state. A battleable level opens the deploy panel, whose callback ArrayHandler stores the
 * level in BattleConst.voidSpaceLevel and loads the checkpoint looked up for it. Holdable or
 * enemy-held levels open a challenge panel instead. HoldPlace and ClearHoldFlag switch a flag
 * between the player's own state and holdable without a redraw.
 */
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class NonePlaceFlag : ExtendedMonoBehaviour {
    public UILabel nameLbl;
    public UISprite colorSprite;
    public UISprite flag;
    public GameObject flagGo;

    [System.NonSerialized]
    public int Level;
    [System.NonSerialized]
    public VoidPlaceLevelState State;

    private InstSpaceVoidPVP pvpInfo;
    public UILabel nameLb;

    /// <summary>
    /// _pvpInfo is supplied only for OtherHold. Every other state stores null, replacing whatever
    /// record this flag held before.
    /// </summary>
    public void SetInfo(int _level, VoidPlaceLevelState _state, InstSpaceVoidPVP _pvpInfo = null) {

        nameLb.GetComponentInChildren<UILabel>().text = _("第一关");

        Level   = _level;
        State   = _state;
        pvpInfo = _pvpInfo;

        nameLbl.text = string.Format(_("第{0}关"),_level);
        switch (_state)
        {
            case VoidPlaceLevelState.CanBattle:
                HandlerInfo(true, "canbattle", "canbattleflag");
                break;
            case VoidPlaceLevelState.CanHold:
                HandlerInfo(true, "canhold", "canholdflag");
                break;
            case VoidPlaceLevelState.DisableBattle:
                HandlerInfo(true, "unbattle", "unbattleflag");
                break;
            case VoidPlaceLevelState.MyPlace:
                HandlerInfo(false, "myhold");
                break;
            case VoidPlaceLevelState.OtherHold:
                HandlerInfo(false, "canhold");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// When flagName is null, the old flag sprite is kept. It is omitted only in cases where flagGo
    /// is hidden anyway.
    /// </summary>
    private void HandlerInfo(bool activeFlag, string colorPicName, string flagName = null) {

        flagGo.SetActive(activeFlag);
        colorSprite.spriteName = colorPicName;

        if (flagName != null) {
            flag.spriteName = flagName;
        }
    }

    void OnClick() {

        SoundManager.clickSound();

        GameObject go;

        switch (State) {
            case VoidPlaceLevelState.CanBattle:
                GoToBattle();
                break;
            case VoidPlaceLevelState.CanHold:
                go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/nonePlace/nonePlaceOtherHold") as GameObject, 0);
                go.GetComponent<ChallengeEnemy>().SetInfo(Level, null);
                break;
            case VoidPlaceLevelState.DisableBattle:
                break;
            case VoidPlaceLevelState.MyPlace:
                // The player's own level 1 still starts a battle while current progress is 0.
                if (this.Level == 1 && NonePlaceCtrl.Instance.myCurLevel==0)
                {
                    GoToBattle();
                }
                break;
            case VoidPlaceLevelState.OtherHold:

                // Above the player's progress, only the very next level (myCurLevel == Level - 1)
                // starts a battle, and higher levels do nothing. At or below progress, the
                // challenge panel opens with the holder's record.
                if (NonePlaceCtrl.Instance.myCurLevel < Level) {
                    if (NonePlaceCtrl.Instance.myCurLevel == Level - 1) {
                        GoToBattle();
                    }
                } else {
                    go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/nonePlace/nonePlaceOtherHold") as GameObject, 0);
                    go.GetComponent<ChallengeEnemy>().SetInfo(Level, pvpInfo);
                }
                break;
            default:
                break;
        }
    }

    public void HoldPlace() {
        HandlerInfo(false, "myhold");
        State = VoidPlaceLevelState.MyPlace;
    }

    public void ClearHoldFlag() {
        HandlerInfo(true, "canhold", "canholdflag");
        State = VoidPlaceLevelState.CanHold;
    }

    private void GoToBattle() {

        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
        DeploySystem script = DeploySystem.Instance;
        script.SetInfo(45, ArrayHandler, true);
    }

    //布阵处理
    public void ArrayHandler() {
        SoundManager.play("transformBattle", null);

        // This level is read again after the battle by the controller's occupy prompt.
        BattleConst.voidSpaceLevel = this.Level;

        DictSpaceVoid dic = DictManager.findData<DictSpaceVoid>(new string[] { "indexOrder" }, new object[] { Level })[0] as DictSpaceVoid;

        BattleHandler.loadBattle(dic.checkPointId, 45);
    }
}

/// <summary>
/// ProcessData assigns CanHold to cleared levels, CanBattle to the next level, DisableBattle to the
/// rest, and MyPlace or OtherHold to occupied levels.
/// </summary>
public enum VoidPlaceLevelState {
    CanBattle,
    DisableBattle,
    CanHold,
    OtherHold,
    MyPlace
}
