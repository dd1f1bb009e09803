/*
 * Battle talk kinds numbered from 1: BattleStart 1, BattleEnd 2.
 */
using UnityEngine;

public enum BattleTalkType
{
    BattleStart = 1,
    BattleEnd = 2
}
