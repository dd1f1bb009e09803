/*
 * Plain mutable record holding a prop id, its current and previous float values, and a line
 * number.
 */
using UnityEngine;

public class BattleKaerProp {
    public string propId;
    public float propValue;
    public float prePorpValue;
    public int line;
}
