/*
 * Opens a dialog box on the battle UI with the speaker's name, text and a posed 3D model of the
 * hero. While it is shown, the shared fire objects are hidden. The story continues only when the
 * dialog reports a click through clicked, which restores the fires and may remove the shared
 * background.
 */
using UnityEngine;

public class StoryHeroShowTalk : StoryHeroShowBase {
    public string name;
    public string text;
    public bool isFinish;
    public string heroId;
    /// <summary>
    /// One background object is shared by all talk steps and created only when none exists.
    /// </summary>
    private static GameObject _blackObj;
    public static GameObject BlackObj {
        get { return _blackObj; }
    }
    private GameObject[] fires;
    private bool isShowed;
    public override void action()
    {
        // isShowed is set on click, so each talk step opens its dialog once.
        if (isShowed)
        {
            return;
        }
        // Fires are hidden for the dialog and shown again in clicked.
        foreach (GameObject g in DIYStoryHeroItem.fires)
        {
            if (g == null)
                continue;
            g.gameObject.SetActive(false);
        }
        StoryTextHandler text_ = Common.Instantiate(GameObject.Find("BattleUI"), ResManager.getRes("MUI/story/StoryText"), true).GetComponent<StoryTextHandler>();
        // A step with isFinish destroys the background, so the next talk step creates it again
        // here.
        if (_blackObj == null)
        {
            _blackObj = NGUITools.AddChild(GameObject.Find("BattleUI"), ResManager.getRes("MUI/story/StoryTextBg"));
            _blackObj.transform.localPosition = new Vector3(-50, 0, 0);
        }
        text_.text = "[EAE0B5]" + text;
        text_.name = "[FFDE00]" + name;
        // The hero model is loaded under the dialog's photo child and posed at a fixed position,
        // scale and angle.
        GameObject heroPhoto = Common.Instantiate(text_.transform.Find("photo").gameObject, ResManager.getRes("hero/" + heroId), true);
        heroPhoto.transform.localPosition = new Vector3(-99f, -12f, -225f);
        heroPhoto.transform.localScale = new Vector3(415, 415, 415);
        heroPhoto.animation.Play("Idle1");
        heroPhoto.transform.localRotation = Quaternion.Euler(new Vector3(0, 122, 0));
        // The model's children named wq_<heroId>_1 and wq_<heroId>_2 are hidden when present.
        Transform wq1 = getWqTransform(heroPhoto.transform, "wq_" + heroId + "_1");
        Transform wq2 = getWqTransform(heroPhoto.transform, "wq_" + heroId + "_2");
        if (wq1 != null)
        {
            wq1.gameObject.SetActive(false);
        }
        if (wq2 != null)
        {
            wq2.gameObject.SetActive(false);
        }
        text_.setInfo();
        // The base story jump is deferred until this click handler runs.
        text_.handler += this.clicked;
    }

    private Transform getWqTransform(Transform obj, string name)
    {
        // The search includes obj itself and returns the first child whose name matches, or null.
        Transform[] ts = obj.GetComponentsInChildren<Transform>();
        foreach (Transform t in ts)
        {
            if (t!= null && t.name == name)
            {
                return t;
            }
        }
        return null;
    }

    private void clicked()
    {
        foreach (GameObject g in DIYStoryHeroItem.fires)
        {
            if (g == null)
                continue;
            g.gameObject.SetActive(true);
        }
        isShowed = true;
        if (isFinish)//说完话移除斗蓬
        {
            Destroy(BlackObj);
        }
        base.action();
    }
}
