using Xunit;
using static HostSession;

// Awakening, for a player at level 60 (its green hero's skills first): a hero's materials, tasks and fights, the last fight won, then awakened.
public class AwakenTests
{
    [Fact]
    public void AHeroShortOfAMaterialDrawsItTheOtherWinsItsFightAndAwakens()
    {
        string[] commands =
        {
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem1",
            "click gameUI/herosPanel/2tabBtnSkill",
            "show",
            "click gameUI/herosPanel/tabs/awakeTab",
            "click gameUI/herosPanel/heroList/scrollView/grid/herosItem#2",
            "click gameUI/herosPanel/awakePanel/materialBtn",
            "show",
            "click gameUI/awakeChancePanel/materialView/materialBtn",
            "click gameUI/awakeSourcePanel/btn",
            "show",
            "click gameUI/awakeAwardPanel/closeBtn",
            "click gameUI/awakeSourcePanel/closeBtn",
            "click gameUI/awakeChancePanel/closeBtn",
            "click gameUI/herosPanel/heroList/scrollView/grid/herosItem",
            "click gameUI/herosPanel/awakePanel/taskBtn",
            "show",
            "click gameUI/awakeChancePanel/tabs/fightTab",
            "click gameUI/awakeChancePanel/fightView/grid/fightItem#2/enterBtn",
            "click gameUI/awakeFightPanel/downBg",
            "click gameUI/awakeFightPanel/enterFight",
            "click gameUI/DeployPanel/tableView/heroTable/item0",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 60",
            "click gameUI/fightWinThing/uiBg",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem1",
            "click gameUI/herosPanel/tabs/awakeTab",
            "click gameUI/herosPanel/awakePanel/fightBtn",
            "show",
            "click gameUI/awakeChancePanel/awakeBtn",
            "click gameUI/herosPanel/awakePanel/materialBtn",
            "show",
        };
        // ToTown's commands come first, the awakening's after them, in one list for the run from
        // the state file
        string[] all = new string[ToTown.Length + commands.Length];
        ToTown.CopyTo(all, 0);
        commands.CopyTo(all, ToTown.Length);
        // everything before the arrival in town is dropped, so the checks start in town
        string screen = After(PlayWithState("tests/Game.Tests/states/awaken.json", all), "scene town");
        // the whole log is checked, not only the part after the town
        Assert.DoesNotContain("Exception", Log);
        // the green hero's skills: its green skill learnt
        screen = After(screen, "nameLabel  \"[EAE0B5]Skill 201\"");
        screen = After(screen, "levelLabel  \"[EAE0B5]Lv.1\"");
        // the second hero has too few of its second material, so only its first fight counts; a draw brings the rest
        screen = After(screen, "heroName  \"[E8E8E8]Hero 2\"");
        // red marks a condition short, green one met: one of the three met here
        screen = After(screen, "heroStateLb  \"觉醒条件: [FF0000]1/3\"");
        // 10 of 20 in red: this material is short; the next, 20 of 20, is met
        screen = After(screen, "numLabel  \"[FF0000]10[-]/20\"");
        screen = After(screen, "numLabel  \"[61EA17]20[-]/20\"");
        screen = After(screen, "nameLb  \"[E8E8E8]Thing 3\"");
        // the first has its materials and its task, and has won the first fight only
        screen = After(screen, "heroStateLb  \"觉醒条件: [FF0000]2/3\"");
        screen = After(screen, "rateLb  \"([61EA17]3[-]/3)\"");
        // the second fight won, both fights done and the three met, then awakened: the materials no longer open
        screen = After(screen, "scene battle_Normal0");
        screen = After(screen, "heroStateLb  \"觉醒条件: [61EA17]3/3\"");
        // two rows read "(1/1)", so the same text is looked for twice in turn
        screen = After(After(screen, "rateLb  \"(1/1)\""), "rateLb  \"(1/1)\"");
        // only the heroes' panel's last show is checked: after the awakening its materials button
        // opens no chance panel
        Assert.DoesNotContain("awakeChancePanel", After(screen, "\n  herosPanel\n"));
    }
}
