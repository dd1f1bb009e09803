/*
 * Terms consent dialog. Start finds its labels, toggles and agree button by child path, then fills
 * content and wires clicks. The agree button is enabled only while both toggles are checked.
 * Pressing it stores TermsDetails = 1 in PlayerPrefs and destroys the dialog.
 */
using UnityEngine;
using I10NLibrary.Extensions;

namespace Assets.Code.module.login
{
public class ClauseUI : ExtendedMonoBehaviour
{
    private UILabel titleLeft;
    private UILabel titleRight;
    private UILabel ContentLeft;
    private UILabel ContentRight;
    private UIToggle ToggleLeft;
    private UIToggle ToggleRight;
    private UILabel ToggleLeftLabel;
    private UILabel ToggleRightLabel;
    private UIButton agreeBtn;
    private UILabel agreeBtnLabel;
    
	// Use this for initialization
	public void Start ()
    {
        // These child paths must match the prefab hierarchy; a missing child makes FindChild
        // return null and the chained call throws.
        titleLeft = gameObject.transform.FindChild("titleLeft").gameObject.GetComponent<UILabel>();
        titleRight = gameObject.transform.FindChild("titleRight").gameObject.GetComponent<UILabel>();
        ContentLeft = gameObject.transform.FindChild("Scroll ViewLeft/ContentLeft").gameObject.GetComponent<UILabel>();
        ContentRight = gameObject.transform.FindChild("Scroll ViewRight/ContentRight").gameObject.GetComponent<UILabel>();
        ToggleLeft = gameObject.transform.FindChild("ToggleLeft").gameObject.GetComponent<UIToggle>();
        ToggleRight = gameObject.transform.FindChild("ToggleRight").gameObject.GetComponent<UIToggle>();
        ToggleLeftLabel = ToggleLeft.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        ToggleRightLabel = ToggleRight.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        agreeBtn = gameObject.transform.FindChild("agreeButton").gameObject.GetComponent<UIButton>();
        agreeBtnLabel = agreeBtn.transform.FindChild("Label").gameObject.GetComponent<UILabel>();


        SetContent();
        ButtonEvent();

    }
    private void SetContent()
    {
    }

    private void ButtonEvent()
    {
        // Both toggles share one handler that reads both values, so a click on either one
        // re-evaluates the pair.
        UIEventListener.Get(agreeBtn.gameObject).onClick = AgreeButton_OnClick;
        UIEventListener.Get(ToggleLeft.gameObject).onClick = Toggle_OnClick;
        UIEventListener.Get(ToggleRight.gameObject).onClick = Toggle_OnClick;
    }

    private void Toggle_OnClick(GameObject go)
    {
        if (ToggleLeft.value && ToggleRight.value)
        {
            // The visual state and the BoxCollider change together, so the button looks enabled
            // only when it can also receive clicks.
            agreeBtn.SetState(UIButtonColor.State.Normal, true);
            agreeBtn.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            agreeBtn.SetState(UIButtonColor.State.Disabled, true);
            agreeBtn.GetComponent<BoxCollider>().enabled = false;
            Debug.Log("Toggle OnClick");
        }
    }

    private void AgreeButton_OnClick(GameObject go)
    {
        // Consent is written before the dialog destroys itself.
        PlayerPrefs.SetInt("TermsDetails", 1);
        Object.Destroy(gameObject);
    }

}
}
