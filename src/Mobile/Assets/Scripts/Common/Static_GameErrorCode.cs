/*
 * Game result codes stored as uint: Faild 0, Success 1.
 */
using UnityEngine;

public enum Static_GameErrorCode : uint
{
    Faild = 0,
    Success = 1
}
