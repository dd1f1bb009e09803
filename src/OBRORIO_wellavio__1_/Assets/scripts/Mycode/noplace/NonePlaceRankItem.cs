/*
 * Fills one ranking row. Seq 0 is shown as place 1, rows with even seq hide their background to
 * stripe the list, and the avatar loads from the head path plus headPhotoId.
 */
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class NonePlaceRankItem : ExtendedMonoBehaviour
{
	public UILabel seqLbl;
	public UILabel nameLbl;
	public UILabel passCountLbl;
	public UITexture avatar;
	public GameObject bgGo;
	public UILabel tgLb;

	public void SetInfo(int seq, InstSpaceVoidPVE pveInfo)
	{
		if (seq % 2 == 0) {
			bgGo.SetActive(false);
		}
		seqLbl.text = string.Format(_("第{0}名"), (seq + 1).ToString());
		nameLbl.text = "Lv " + pveInfo.playerLevel + " " +
        (string.IsNullOrEmpty(pveInfo.playerName) ? string.Empty : pveInfo.playerName);
		passCountLbl.text = pveInfo.maxLevel;
		avatar.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + pveInfo.headPhotoId) as Texture;
		tgLb.text = _("通关：");
	}
}
