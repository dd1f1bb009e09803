/*
 * Clicking sends this object's name, minus btn_, as battle's attack_type.
 */
using UnityEngine;

public class SkillViewBtn : MonoBehaviour {
    void OnClick()
    {
        GameObject.Find("battle").SendMessage("attack_type", name.Replace("btn_", string.Empty));
    }
}
