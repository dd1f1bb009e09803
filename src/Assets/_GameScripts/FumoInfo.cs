/*
 * Plain data component exposing four float values and one flag.
 */
using UnityEngine;

public class FumoInfo : MonoBehaviour {

	public float coinNum;
	
	public float leftNum;

	public float maxNum;

	public float oneKeyCost;

	public bool isTop;

}
