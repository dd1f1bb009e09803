/*
 * One row of a beta activity list. SetInfo stores the item and fills the name, reward amount,
 * status and progress from the optional reward and progress records. Start localizes the labels
 * and wires the claim button to ClickHandler. It sends request "125" with the item's pid, and on
 * success shows the claimed state and full progress.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class FCActiveItem : ExtendedMonoBehaviour {
	public UILabel nameLb;
	public UILabel numLb;
	public UILabel stateLb;
	public UILabel rateLb;
	public GameObject getBtn;
	private Y4.ActivityBetaItem activeItem;
	public UILabel btntext;
	public UILabel state;
	// Use this for initialization
	void Start () {
        btntext.text = _("领取");
        state.text = _("竞技场");
		UIEventListener.Get(getBtn).onClick=ClickHandler;
	}
	void ClickHandler(GameObject obj){
        Common.netRequest<Y4.ReponseBody>("125", (data) =>
        {
			if(data.flag==1){
				stateLb.text="[61EA17]"+CharConfig.Instance.geted;
				getBtn.SetActive(false);
				// After a claim, progress is drawn as target/target with the first number green.
				rateLb.text="[EAE0B5][61EA17]"+activeItem.targetValue+"[-]/"+activeItem.targetValue+"[-]";;
			}
		}, true, (int)UrlManager.Urls.betaActivityGet + string.Empty,activeItem.pid);
	}
	public void SetInfo(Y4.ActivityBetaItem item,Y4.ActivityReward reward,Y4.InstActivity inst=null){
		activeItem=item;
		nameLb.text="[EAE0B5]"+item.name+"("+item.description+")";
		if(reward!=null){
			// conditionValue is parsed as a float and truncated, so "12.7" shows 12. A null reward
			// leaves the amount label unchanged.
			numLb.text="[FFDE00]"+(int)float.Parse(reward.conditionValue);
		}
		if(inst!=null){
			// The state string is compared with the enum's integer value as text. A state matching
			// none of the three leaves the label and button as they were.
			if(inst.state==(int)Y4.ActivityStatus.unfinish+string.Empty){
				stateLb.text="[DA9659]"+CharConfig.Instance.unEnough;
				getBtn.SetActive(false);
			}else if(inst.state==(int)Y4.ActivityStatus.finish+string.Empty){
				stateLb.text=string.Empty;
				getBtn.SetActive(true);
			}else if(inst.state==(int)Y4.ActivityStatus.geted+string.Empty){
				stateLb.text="[61EA17]"+CharConfig.Instance.geted;
				getBtn.SetActive(false);
			}
			// Progress below target shows plain; at or above target it is drawn green.
			if(int.Parse(inst.finishNum)<int.Parse(item.targetValue)){
				rateLb.text="[EAE0B5]"+inst.finishNum+"/"+item.targetValue;
			}else{
				rateLb.text="[EAE0B5][61EA17]"+inst.finishNum+"[-]/"+item.targetValue+"[-]";
			}
		}else{
            // No progress record counts as not finished and hides the claim button.
            stateLb.text = "[DA9659]" + CharConfig.Instance.unEnough;
            getBtn.SetActive(false);
		}
	}
}
