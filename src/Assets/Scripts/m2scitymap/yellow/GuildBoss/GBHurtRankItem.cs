/*
 * Fills one ranking row with the given rank, the player's name followed by level and the 级 suffix,
 * and the damage and share strings as received.
 */
using UnityEngine;

public class GBHurtRankItem : MonoBehaviour {
	public UILabel seqLbl;
	public UILabel nameLbl;
	public UILabel hurtLbl;
	public UILabel persentLbl;

	internal void SetInfo (Y4.InstFactionBossHurt instFactionBossHurt,int seq)
	{
		seqLbl.text = seq.ToString();
		nameLbl.text = string.Format("{0} {1}级",instFactionBossHurt.playerName,instFactionBossHurt.playerLevel);
		hurtLbl.text = instFactionBossHurt.hurtNum;
		persentLbl.text = instFactionBossHurt.hurtPre;
	}
}
