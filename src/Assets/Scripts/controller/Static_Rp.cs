/*
 * Sixteen ascending tier codes from white (1) to golden (16). Numbered variants of a color come
 * right after it, so a larger value means a later tier in this list.
 */
using UnityEngine;

public class Static_Rp {
    public const int white = 1;
    public const int green = 2;
    public const int green1 = 3;
    public const int blue = 4;
    public const int blue1 = 5;
    public const int blue2 = 6;
    public const int purple = 7;
    public const int purple1 = 8;
    public const int purple2 = 9;
    public const int purple3 = 10;
    public const int red = 11;
    public const int red1 = 12;
    public const int red2 = 13;
    public const int red3 = 14;
    public const int red4 = 15;
    public const int golden = 16;
}
