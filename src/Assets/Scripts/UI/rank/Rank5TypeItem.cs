/*
 * Fills one row of a five-column ranking from a record split on '&': rank, name, then three
 * values. Ranks "1" to "3" show a sprite named "rank" plus the rank instead of text, and other
 * ranks show as text. The self marker appears when the name equals the current player's name.
 */
using UnityEngine;

public class Rank5TypeItem : MonoBehaviour
{
    public GameObject self;
    public UISprite ranksp;
    public UILabel rankLb;
    public UILabel info2Lb;
    public UILabel info3Lb;
    public UILabel info4Lb;
    public UILabel info5Lb;
    public void SetInfo(string[] strlist)
    {
        if (strlist[0] == "1" || strlist[0] == "2" || strlist[0] == "3")
        {
            ranksp.spriteName = "rank" + strlist[0];
            rankLb.text = string.Empty;
        }
        else
        {
            ranksp.spriteName = string.Empty;
            rankLb.text = ColorManager.getStrColor("EAE0B5", strlist[0]);
        }
        self.SetActive(strlist[1] == GlobalDataManager.player.name);

        info2Lb.text = ColorManager.getStrColor("FFFFFF", strlist[1]);
        info3Lb.text = ColorManager.getStrColor("FFFFFF", strlist[2]);
        info4Lb.text = ColorManager.getStrColor("61EA17", strlist[3]);
        info5Lb.text = ColorManager.getStrColor("FFDE00", strlist[4]);
    }
}
