/*
 * Shows one entry of the received-gift log. A thingId of "-1" shows only addFriendlyValue with a
 * fixed suffix and an empty effect line. Any other thingId is looked up as a DictThing, and its
 * name and the friendship gain are shown.
 */
using UnityEngine;
using Y4;

public class FriendGiftGetItem : MonoBehaviour {

	public UILabel nameLb;
	public UILabel detailLb;
	public UILabel effectLb;
	// Use this for initialization
	public void SetInfo(InstFriendLog log){
		nameLb.text = ColorManager.getStrColor("FFCC66",log.playerName);
		// Compares against the string "-1", built from (-1)+string.Empty, because thingId is a
		// string.
		if(log.thingId==(-1)+string.Empty){
			detailLb.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.sendYou)+ColorManager.getStrColor("FFCC66",log.addFriendlyValue+"体力");
			effectLb.text=string.Empty;
		}else{
			DictThing thing=DictManager.getDataById<DictThing>(log.thingId);
			detailLb.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.sendYou)+ColorManager.getStrColor("FFCC66",thing.name);
			effectLb.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.friendAdd)+ColorManager.getStrColor("61EA17",log.addFriendlyValue+string.Empty);
		}
	}
}
