/*
 * A single fight type code, normalChapter, equal to 1.
 */
using UnityEngine;

public class Static_FightType {
    public const int normalChapter = 1;
}
