/*
 * Serializable DataObj record for a named skill: integer bingNum, leiNum and huoNum, image and
 * effectImage strings, and integer skillTargetId, scopeId and hitEffPlayType values.
 */
using System;

[Serializable]
public class DictKaerSkill : DataObj
{
	public string name { get; set; }

	public int bingNum { get; set; }

	public int leiNum { get; set; }

	public int huoNum { get; set; }

	public string image { get; set; }

	public int skillTargetId { get; set; }

	public string effectImage { get; set; }

	public int scopeId { get; set; }

	public int hitEffPlayType { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
