/*
 * Plays the named sound, then continues with the base story jump.
 */
using UnityEngine;

public class StoryPlaySoundHandler : StoryHeroShowBase {
    public string playName;
    public override void action()
    {
        SoundManager.play(playName,10);
        base.action();
    }
}
