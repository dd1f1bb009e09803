/*
 * Shows the ladder match result popup. Result -1 picks the fail sprite, 0 the tie sprite, and any
 * other value the win sprite. It shows in money1 the value of a type 1 condition with object 14,
 * and a click on uiBg removes the popup from the game UI.
 */
using UnityEngine;
using Y4;

public class TTWinHandler : MonoBehaviour {
    public UISprite icon1;
    public UILabel money1;
    public UISprite resultSp;

    public UnityEngine.GameObject uiBg;
	// Use this for initialization
    void Start()
    {
        // uiBg is optional; without it nothing closes the popup from here.
        if (uiBg != null)
        {
            UIEventListener.Get(uiBg).onClick = ClickHandler;
        }
    }

    private void ClickHandler(GameObject obj)
    {
        GameUiHandler.instance.RemoveToGameUi(gameObject);
    }

    /// <summary>
    /// 加载数据
    /// </summary>
    /// <param name="data">在这一块有积分，排名，加奖品</param>
    public void SetInfo(ReponseBody data,int result)
    {
        if (result == -1)
        {
            resultSp.spriteName = "ttFaile";
        }
        else if (result == 0)
        {
            resultSp.spriteName = "tttTie";
        }
        else
        {
            resultSp.spriteName = "ttWin";
        }
        for (int i = 0; i < data.condition.Count; i++)
        {
            Condition cond = data.condition[i];
            if (int.Parse(cond.conditionTypeId) == 1)
            {
                switch (int.Parse(cond.conditionObj))
                {
                    case 14:
                        {
                            // The value is parsed as a float and cut to an int, so "12.7" shows as
                            // 12; later matching conditions overwrite earlier ones.
                            money1.text = (int)(float.Parse(cond.conditionValue)) + "";
                        } break;
                }
            }
        }
    }
}
