/*
 * Experience states with fixed codes, from None 0 to Rob 4.
 */
using UnityEngine;

public enum ExperienceState {
    None=0,
    Defend=1,
    Pick=2,
    Collect=3,
    Rob=4,
}
