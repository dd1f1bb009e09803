/*
 * Lets the player spend one book-type thing at a time through useBtn. Each use asks the
 * UpLevelPanelHandler two transforms up to accept it, then adds experience. costNum counts
 * accepted uses, and numLabel shows owned minus used. A hold longer than 61 frames starts a repeat
 * mode, in which PressTimeHandler repeats the same use every 0.1 s until release.
 */
using UnityEngine;

public class UpLevelBookItem : MonoBehaviour
{
    public UISprite bg;
    public UISprite frame;
    public UITexture headTexture;
    public UILabel numLabel;
    public UILabel nameLabel;

    public UILabel effectLabel;

    public GameObject useBtn;

    public Y4.InstPlayerThing instThing;

    public DictThing dictThing;

    VoInstHero instHero;

    string heroId;

    bool isPressAdd;

    bool isOnPressAdd;

    int timeAdd;

    public int costNum;

    void Start()
    {
        UIEventListener.Get(this.useBtn).onPress = PressItemHandler;

        UIEventListener.Get(this.useBtn).onClick = ClickItemHandler;

        InvokeRepeating("PressTimeHandler", 0, 0.1f);

        this.useBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_use;
    }

    void PressItemHandler(GameObject obj, bool isPress)
    {
		// While a guide object exists, presses don't change hold state, so repeat can't start;
		// clicks aren't blocked here.
		if(GuideHandler.guideObj != null){
			return;
		}
		
        if (isPress)
        {
            isOnPressAdd = true;
        }
        else
        {
            isOnPressAdd = false;
            isPressAdd = false;
            // Releasing resets the frame count, so each hold starts counting from zero.
            timeAdd = 0;
        }
    }

    void ClickItemHandler(GameObject obj)
    {
        // Having no owned instance, or having used every owned unit (num 3 with costNum 3), shows
        // the noBook message.
        if (instThing == null || int.Parse(instThing.num) <= costNum)
        {
            MessageBox.ShowSingle(CharConfig.Instance.noBook);
            return;
        }

        // costNum and the label change only if the panel accepts this thing's id.
        bool result = base.transform.parent.parent.GetComponent<UpLevelPanelHandler>().CheckAndAddExp(dictThing.id);

        if (result)
        {
            this.costNum++;
            base.transform.parent.parent.GetComponent<UpLevelPanelHandler>().AddExp();
            this.numLabel.text = (int.Parse(instThing.num) - costNum) + "";
        }
    }

    void Update()
    {
        if (isOnPressAdd)
        {
            if (timeAdd <= 60)
            {
                timeAdd++;
            }
            else
            {
                // After 61 counted frames the next one enables repeat; timeAdd stays until a
                // release resets it.
                isPressAdd = true;
                isOnPressAdd = false;
            }
        }
    }

    void PressTimeHandler()
    {
        if (isPressAdd)
        {
            // In repeat mode, a shortage shows the message on each 0.1 s tick until the button is
            // released.
            if (instThing == null || int.Parse(instThing.num) <= costNum)
            {
                MessageBox.ShowSingle(CharConfig.Instance.noBook);
                return;
            }
            bool result = base.transform.parent.parent.GetComponent<UpLevelPanelHandler>().CheckAndAddExp(dictThing.id);
            if (result)
            {
                this.costNum++;
                base.transform.parent.parent.GetComponent<UpLevelPanelHandler>().AddExp();
                this.numLabel.text = (int.Parse(instThing.num) - costNum) + "";
            }
        }
    }


    public void SetInfo(string heroid, string thingId)
    {
        this.dictThing = DictManager.getDataById<DictThing>(thingId);
        this.instThing = DataLogic.getThingById(thingId);
        this.heroId = heroid;
        this.instHero = DataLogic.getHeroById(heroId);
        this.headTexture.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + dictThing.image) as Texture;
        this.bg.spriteName = "mainQualityBg" + ColorManager.getRpColorByRpId(dictThing.rpId+"");
        this.frame.spriteName = "mainQualityFrame" + ColorManager.getRpColorByRpId(dictThing.rpId+"");

        // A thing the player doesn't own leaves instThing null, and the label shows 0.
        this.numLabel.text = (instThing == null) ? (0 + "") : (instThing.num + "");
        this.nameLabel.text = "[" +ColorManager.getQualityColor(ColorManager.getRpColorByRpId(dictThing.rpId + "")+"") + "]" + dictThing.name;
        this.effectLabel.text = "[61EA17]" + dictThing.description;
    }
}
