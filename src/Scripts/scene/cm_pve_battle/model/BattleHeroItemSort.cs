/*
 * Orders the battle grid's hero cards by positionId, highest first, by passing SortScale to
 * UIGrid's Sort. For example, positions 3, 1 and 5 lay out as 5, 3, 1.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BattleHeroItemSort : UIGrid {
    //cheack position
    static int SortScale(Transform a, Transform b)
    {
        BattleHeroItemHandler itemA = a.GetComponent<BattleHeroItemHandler>();
        BattleHeroItemHandler itemB = b.GetComponent<BattleHeroItemHandler>();
        if (itemA != null && itemB != null && itemA.handler != null && itemB.handler != null)
        {
            if (itemA.handler.HeroInfo.positionId > itemB.handler.HeroInfo.positionId)
            {
                return -1;
            }
            else if (itemA.handler.HeroInfo.positionId == itemB.handler.HeroInfo.positionId)
            {
                return 0 ; 
            }
            else if (itemA.handler.HeroInfo.positionId < itemB.handler.HeroInfo.positionId)
            {
                return 1;
            }
        }
        // If either card lacks the component or its handler, the result is 1, which places a after
        // b.
        return 1;
    }
    protected override void Sort(List<Transform> list)
    {
        list.Sort(SortScale);
    }
}     
