/*
 * Redeem code panel: sends the trimmed input text as request "35". On flag 1 it opens the award
 * view with the returned conditions and destroys this panel; any other flag leaves the panel open.
 */
using UnityEngine;
using Y4;

public class RedeemCode : MonoBehaviour {
    public UILabel inputLbl;
    public UILabel tipInfo;
    public UILabel btnLbl;
	// Use this for initialization
	void Start () {
        btnLbl.text =CharConfig.Instance.btnName_ok;
        tipInfo.text = "[EAE0B5]" + CharConfig.Instance.btnName_exchangeTips;
	}

    public void OnSubmitBtnClick()
    {
        SoundManager.clickSound();
        Common.netRequest("35", (ReponseBody data) =>
        {
		    if (data.flag == 1)
		    {
			    GameObject awardTab = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/AwardShowView") as GameObject, 0);
			    AwardShowView handler = awardTab.GetComponent<AwardShowView>();
			    handler.SetInfo(data.condition);
			    Destroy(gameObject);
		    }
        },false, new string[] { inputLbl.text.Trim() });
    }
}
