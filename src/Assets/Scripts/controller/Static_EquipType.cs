/*
 * Internal codes 1 to 4 for faction consume actions.
 */
using UnityEngine;

internal class Static_FactionConsume
{
    public const int create = 1;
    public const int dissolve = 2;
    public const int changeIocn = 3;
    public const int rename = 4;
};
