/*
 * Stores a Kaer skill row and shows its icon, loaded from the KaerSkill path plus the row's image.
 */
using UnityEngine;

public class KaerSkillItem1 : MonoBehaviour{

	public UITexture imgTexture;

	public DictKaerSkill dictSkill;
	public void SetInfo(DictKaerSkill sks){
		dictSkill = sks;
		imgTexture.mainTexture = ResManager.getRes(UrlManager.KaerSkill + dictSkill.image) as Texture;
	}
}
