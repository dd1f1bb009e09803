/*
 * Shows rule text: SetInfo copies the given string into ruleLbl.
 */
using UnityEngine;

public class RulePanel : MonoBehaviour {

    public UILabel ruleLbl;

    public void SetInfo(string content)
    {
        ruleLbl.text = content;
    }
}
