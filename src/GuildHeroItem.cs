/*
 * A hero list item with a status sprite. `SetInfo` always resets it to the "change" state, and
 * `SetState(true)` switches it to "holding".
 */
using UnityEngine;
using System;
using Y4;

public class GuildHeroItem : HeroItemBase
{
    public UISprite state;
    bool actioning;

    public override void SetInfo(string heroId, Action<HeroItemBase> onItemClick)
    {
        base.SetInfo(heroId, onItemClick);
        Reset();
    }

    internal void SetState(bool defending)
    {
        state.spriteName = defending ? "holding" : "change";
        state.MakePixelPerfect();
        actioning = defending;
    }

    public void Reset()
    {
        state.spriteName = "change";
        state.MakePixelPerfect();
        actioning = false;
    }
}
