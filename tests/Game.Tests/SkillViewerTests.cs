using Xunit;
using static HostSession;

// The skill and animation viewer (scene "skill"): an NPC picked, its skills played on the dummies, a model's animations, quit.
public class SkillViewerTests
{
    [Fact]
    public void TwoNpcsPickedTheirSkillsAndAnAnimationPlayedThenQuit()
    {
        // Each path with a "#" suffix targets another entry of this list.
        const string list = "click BattleUI/check/heroId/list/view/heroIdsGrid/heroId(Clone)";
        string screen = PlayScene("skill",
            "click BattleUI/check/skillbtns/btn_1",
            "show",
            "click BattleUI/check/heroId", list,
            "click BattleUI/check/skillbtns/btn_5",
            "show",
            "click BattleUI/check/heroId", list + "#4",
            "click BattleUI/check/skillbtns/btn_5",
            "show",
            "click BattleUI/check/heroId", list + "#3",
            "click BattleUI/check/skillbtns/btn_1",
            "show",
            "click BattleUI/check/actionRadio",
            "click BattleUI/check/actionbtns/action2",
            "show",
            "click BattleUI/check/quit",
            "show");
        // a skill with nothing picked: the viewer's own tip
        screen = After(screen, "tips  \"没有技能\"");
        // Monster 1's attack hits the six dummies
        screen = After(screen, "5_npc");
        // The hit effect on the dummies shows before the name label of the picked NPC.
        screen = After(screen, "Efc_Tongyong_beiji(Clone)");
        screen = After(screen, "selectHeroName  \"Monster 1\"");
        screen = After(screen, "label  \"Attack 11\"");
        // Roshan, the dummies' own model, loads as the others
        screen = After(screen, "selectHeroName  \"Roshan\"");
        // Monster 3 has a skill of its own
        screen = After(screen, "1_eff_2(Clone)");
        screen = After(screen, "selectHeroName  \"Monster 3\"");
        screen = After(screen, "label  \"Skill 1\"");
        // the animations of its model, one played; quit ends the program before the last show
        screen = After(screen, "label  \"Attack\"");
        screen = After(screen, "3(Clone)");
        // Nothing of BattleUI may be left after quitting.
        Assert.DoesNotContain("BattleUI", screen);
    }
}
