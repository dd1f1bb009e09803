using UnityEngine;
using I10NLibrary.Extensions;

public class EmptyHeroItem : ExtendedMonoBehaviour
{
    public UILabel indexLbl;

    public void SetText(int index)
    {
        int num = index % 3;
        if (num == 0)
        {
            this.indexLbl.text = @_("前");
        }
        else if (num == 1)
        {
            this.indexLbl.text = @_("中");
        }
        else if (num == 2)
        {
            this.indexLbl.text = @_("后");
        }
    }
}
