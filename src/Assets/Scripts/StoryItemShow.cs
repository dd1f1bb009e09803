/*
 * Finds a scene object by name and turns on all its sprites and textures. If initPos is set, it
 * tweens the object from initPos to targetPos, then continues through the base story jump.
 */
using UnityEngine;

public class StoryItemShow : StoryHeroShowBase
{
    public string name;
    public Vector3 initPos;
    public Vector3 targetPos;
    public float time;
    public override void action()
    {
        // Overrides any inspector value, so every tween here lasts 1 second.
        time = 1;//所有动画走这个类的时候，把时间设置为1，主要是为了音效
        GameObject obj = GameObject.Find(name);
        if (obj != null)
        {
            UISprite[] spr = obj.GetComponentsInChildren<UISprite>();
            foreach (UISprite sp in spr)
            {
                sp.enabled = true;
            }

            UITexture[] textures = obj.GetComponentsInChildren<UITexture>();
            foreach (UITexture t in textures)
            {
                t.enabled = true;
            }

            // A zero initPos means the object is only shown in place, with no tween.
            if (initPos != Vector3.zero)
            {
                obj.transform.position = initPos;
                // Each run adds another TweenPosition to the object.
                TweenPosition tween = obj.AddComponent<TweenPosition>();
                tween.duration = time;
                tween.from = initPos;
                tween.to = targetPos;
                tween.PlayForward();
            }
            else
            { }
        }
        base.action();
    }
}
