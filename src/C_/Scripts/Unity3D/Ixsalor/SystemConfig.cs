/*
 * Holds fixed timestep and target frame rate constants for the game.
 */
using UnityEngine;
using Y4;

public class SystemConfig
{
	public const float fixedDeltaTime = 1.0f;

	public const int targetFrameRate = 30;
}
