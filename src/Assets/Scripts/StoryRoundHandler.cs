/*
 * Shows the round banner for nowRound at a fixed spot on the battle UI for one second, then
 * continues the story.
 */
using UnityEngine;

public class StoryRoundHandler : StoryHeroShowBase
{
    public string nowRound;
    public override void action()
    {
        GameObject roundObj = NGUITools.AddChild(GameObject.Find("BattleUI"), ResManager.getRes("MUI/battle/battleRound"));
        roundObj.transform.localPosition = new Vector3(0, 250, 0);
        // nowRound must parse as an integer, or int.Parse throws and the story does not continue.
        roundObj.GetComponent<BattleRoundHandler>().setInfo(int.Parse(nowRound));
        Destroy(roundObj, 1);
        base.action();
    }
}
