using UnityEngine;

public enum RankType
{
    RankFight = 0,  //战力排名
    RankCheckStar = 1,//通关星级
    RankClub = 2,//公会战
    RankHero = 3,//英雄丰富
    RankTT = 4,//竞技场
    RankEmpty = 5
}
