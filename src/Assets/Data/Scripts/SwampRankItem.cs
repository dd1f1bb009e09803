/*
 * Fills one ranking row. Positions 1 to 3 show a sprite named after the position instead of the
 * number, and the damage value is shown with a percent sign.
 */
using UnityEngine;

public class SwampRankItem : MonoBehaviour {
  public UILabel seqLbl;
  public UILabel nameLbl;
  public UILabel powerLbl;
  public UISprite seqSprite;
  public GameObject seqSpriteGo;

  public void SetInfo(int seq, string name, string power) {
    if (seq == 1 || seq == 2 || seq == 3) {
      seqSpriteGo.SetActive(true);
      seqSprite.spriteName = seq.ToString();
    }
    else {
      seqLbl.text = seq.ToString();
    }

    nameLbl.text = name;
    powerLbl.text = power + "%";
  }
}
