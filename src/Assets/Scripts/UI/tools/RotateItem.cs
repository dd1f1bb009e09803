/*
 * Fades every child sprite and label between oldAlpha and targetAlpha. Each widget's first colour
 * is cached in its ChangeAlpha component, and SetAlpha scales that cached colour, so repeated
 * calls don't stack. SetOldAlpha fixes the current alpha as the start of the next fade. MoveDir
 * names a left and a right direction.
 */
using UnityEngine;

public class RotateItem : MonoBehaviour
{
    public int Index = 0;
    public int oldIndex = 0;
    public UIPanel panel;
    public Vector3 originPos;
    public Vector3 originScale;
    public float targetAlpha;
    public float oldAlpha;
    float curAlpha;

    UISprite[] sprites;
    UILabel[] labels;
    void Awake()
    {
        curAlpha = 1;
        // Children are collected once here, so widgets added later are not faded.
        sprites = GetComponentsInChildren<UISprite>();
        labels = GetComponentsInChildren<UILabel>();
        // With percent 1, curAlpha becomes targetAlpha at startup.
        SetAlpha(1);
    }

    public void SetAlpha(float percent)
    {
        // Linear blend: oldAlpha 0.4, targetAlpha 1 and percent 0.5 give curAlpha 0.7.
        curAlpha = oldAlpha + (targetAlpha - oldAlpha) * percent;
        ChangeAlpha script;
        foreach(UISprite ui in sprites)
        {
            // Every child sprite and label needs a ChangeAlpha component.
            script = ui.GetComponent<ChangeAlpha>();
            if (!script.OriginColor.HasValue)
            {
                script.OriginColor = ui.color;
            }
            // Multiplying a Color scales all four channels, so RGB darkens along with alpha.
            ui.color = script.OriginColor.Value * curAlpha;
        }

        foreach (UILabel ui in labels)
        {
            script = ui.GetComponent<ChangeAlpha>();
            if (!script.OriginColor.HasValue)
            {
                script.OriginColor = ui.color;
            }
            ui.color = script.OriginColor.Value * curAlpha;
        }
    }

    public void SetOldAlpha()
    {
        oldAlpha = curAlpha;
    }
}

public enum MoveDir
{
    Left = 0,
    Right = 1
}
