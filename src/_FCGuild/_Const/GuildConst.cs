/*
 * String codes compared directly with duty and type strings from the server, so each must match
 * those values exactly.
 */
using UnityEngine;

public class GuildConst  {
	public const string levelHZ="1";
	public const string levelFHZ="3";
	public const string levelZL="2";
	public const string levelPT="4";
	public const string memberManagerType="1";
	public const string changeGuildMonsterType="2";
}
