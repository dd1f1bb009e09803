/*
 * Fills one report row from a comma-separated string. Odd seq hides the background, and a null
 * report sets only that.
 */
using System;
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class NonePlaceReportItem : ExtendedMonoBehaviour
{
	public UILabel contentLbl;
	public GameObject bgGo;

	public void SetInfo(int seq, InstSpaceVoidPVPReport content)
	{
		if (seq % 2 == 1) {
			bgGo.SetActive(false);
		}
		if (content == null) {
			return;
		}

		string[] hurtArr = content.contentStr.Split(',');
		// Field 2 equal to "0" picks the defended message with fields 0 and 1. Any other value
		// picks the lost message, which also needs field 3.
		if (hurtArr[2].Equals("0")) {
			contentLbl.text = string.Format(_("[eae0b5]{0} {1} 进攻了你的领地[-] [00e91b]防御成功[-] [eae0b5]再接再厉[-]"),
			                                hurtArr[0], hurtArr[1]);
		} else {
			contentLbl.text = string.Format(_("[eae0b5]{0} {1} 进攻了你的领地[-] [fe0000]防御失败[-] [eae0b5]失去了{2}层领地所有权[-]"),
			                                hurtArr[0], hurtArr[1], hurtArr[3]);
		}
	}
}
