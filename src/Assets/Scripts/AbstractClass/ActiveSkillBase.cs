/*
 * Defines MoveDir, a two-way direction: Left is 0, Right is 1.
 */
using UnityEngine;

public enum MoveDir
{
    Left,
    Right
}
