/*
 * One row of a wealth ranking, or the header row when notTitle is false. The header tints all
 * three labels with one fixed color and shows column titles. A normal row shows "rank N" and
 * splits content into a name and a count.
 */
using System;
using UnityEngine;
using I10NLibrary.Extensions;

public class WealthRankItem : I10NLibrary.Extensions.ExtendedMonoBehaviour
{
    public UILabel seqLbl;
    public UILabel nameLbl;
    public UILabel countlbl;
    
    public void SetInfo(int seq, string content, bool notTitle = true)
    {
        if (notTitle.Equals( false))
        {
            // The byte values are divided by 255 because Color takes channels from 0 to 1.
            countlbl.color = seqLbl.color = nameLbl.color =
                new Color( 218 / 255f, 150 / 255f, 89 / 255f);
            this.seqLbl.text = "当前排名".i18n();
            this.nameLbl.text = "战队名称".i18n();
            this.countlbl.text = "今日获得金币".i18n();
        } else
        {
            this.seqLbl.text = "第{0}名".i18n(seq);
            // "Alpha,1200" gives name "Alpha" and count "1200". "Alpha" alone gives an empty
            // count. Empty content leaves both labels unchanged.
            var sArray = content.Split(new char[] { ',' },
                StringSplitOptions.RemoveEmptyEntries);
            if (sArray.Length > 0)
            {
                this.nameLbl.text = sArray[0];
                this.countlbl.text = sArray.Length > 1 ? sArray[1] : string.Empty;
            }
        }
    }
}
