/*
 * One raid log row. It maps liLianType "1" to "3" to a resource name, and any other value gives an
 * empty name. It writes the raider line from targetUserId. If result is "1" it shows the amount
 * taken; otherwise it shows the defended message.
 */
using I10NLibrary.Extensions;
using System.Collections.Generic;
using UnityEngine;

public class ViewRobItem : MonoBehaviour {
	public UILabel timeLbl;
	public UILabel nameLbl;
	public UILabel resultLbl;
	
	static Dictionary<string, int> mg;
	
	internal void SetInfo(Y4.InstFactionLiLianLog log)
	{
		timeLbl.text = string.Empty;
		string name = string.Empty;
		switch (log.liLianType)
		{
		case "1":
			name = "金矿";
			break;
		case "2":
			name = "消耗";
			break;
		case "3":
			name = "钻石";
			break;
		}

        // Bracketed hex codes are NGUI color tags, and [-] ends each color.
        nameLbl.text = string.Format("{0}[ebdeb4]抢夺你的{1}资源[-]", log.targetUserId, name);
		if (log.result == "1")
        {
            resultLbl.text = string.Format("[ee1413]战胜你的守卫,[-][ebdeb4]夺走[-][ffcd64]{0}{1}[-]", log.num, name);
		}
		else
		{
			resultLbl.text = "[62e818]被你的守卫打得体无完肤[-]";
		}
	}
}
