/*
 * Star codes, each equal to its star count.
 */
using UnityEngine;

public class Static_Star {
    public const int star1 = 1;
    public const int star2 = 2;
    public const int star3 = 3;
    public const int star4 = 4;
    public const int star5 = 5;
}
