using Xunit;
using static HostSession;

// The swamp: entered, the quiz's last three questions answered (two right, one wrong; going on before answering is
// refused), the damage buff bought, the boss fought to its damage rewards; the rank of each group and the rules.
public class SwampTests
{
    [Fact]
    public void TheSwampQuizBuffAndBossFightShowTheDamageAndItsRewards()
    {
        // The path shared by every quiz click.
        string q = "click gameUI/swamp2/questionPanel/";
        string screen = InTown(
            "click townObjs/model/tavern",
            "click gameUI/swamp/enterBtn",
            q + "goOnBtn",
            "show",
            "click gameUI/messageBox/btnok",
            q + "answers/item1", q + "goOnBtn",
            q + "answers/item1", q + "goOnBtn",
            q + "answers/item2",
            "show",
            q + "goOnBtn",
            "click gameUI/swamp2/passedPanel/increaseGo/costBtn",
            "click gameUI/messageBox/btnok",
            "show",
            "click gameUI/swamp2/passedPanel/fightBtn",
            "click gameUI/DeployPanel/tableView/heroTable/item0",
            "click gameUI/DeployPanel/tableView/heroTable/item1",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 90",
            "show",
            "click gameUI/swampFightWin",
            "wait 3",
            "show",
            "click gameUI/swampFightWin",
            "wait 3",
            "click gameUI/swampFightResult/okBtn",
            "show");
        // The quiz is resumed at eight questions answered. Going on from there without an answer
        // must be refused.
        screen = After(screen, "curAnsweredNumLbl  \"8\"");
        screen = After(screen, "contentLbl  \"请先答完当前题目。\"");
        // the third answer is wrong: the right one is marked, and the one chosen
        screen = After(screen, "curAnsweredNumLbl  \"10\"");
        screen = After(screen, "rightGo");
        screen = After(screen, "wrongGo\n          selectedGo");
        // fifty diamonds spent; five right before, two now, and the buff adds five more
        screen = After(screen, "goldLabel  \"[EAE0B5]4950\"");
        // Seven right out of ten answered gives 70%.
        screen = After(screen, "rightAccuracyLbl  \"70%\"");
        screen = After(screen, "addHurtLbl  \"120%\"");
        screen = After(screen, "scene battle_boss");
        screen = After(screen, "seqLbl  \"第3名\"");
        // a boss not killed: the damage done, not a kill time
        screen = After(screen, "timLbl  \"造成伤害：\"");
        // There are two damage rewards: 15% gives 1000 and 30% gives 2000.
        screen = After(screen, "progressLbl  \"15%\"");
        screen = After(screen, "goodVal  \"1000\"");
        screen = After(screen, "progressLbl  \"30%\"");
        screen = After(screen, "goodVal  \"2000\"");
        After(screen, "scene town");
    }

    [Fact]
    public void TheSwampShowsTheRankOfEachGroupAndTheRules()
    {
        string screen = InTown(
            "click townObjs/model/tavern",
            "click gameUI/swamp/rankBtn",
            "show",
            "click gameUI/swampRank/tabs/group1",
            "show",
            "click gameUI/swampRank/closeBtn",
            "click gameUI/swamp/ruleBtn",
            "show");
        // the player's group first, then the first group's
        screen = After(screen, "group2  toggle on");
        screen = After(screen, "nameLbl  \"Swamp King\"");
        screen = After(screen, "myRankLbl  \"5\"");
        screen = After(screen, "group1  toggle on");
        screen = After(screen, "nameLbl  \"Newcomer\"");
        // The rules are checked only by the start of their first line.
        After(screen, "ruleLbl  \"1、深渊沼泽只在每天的20点至24点开启");
    }
}
