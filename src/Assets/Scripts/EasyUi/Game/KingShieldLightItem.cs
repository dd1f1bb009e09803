/*
 * Zero-based position of a light, compared with the shield level by
 * KingShieldBaseInfo.setLightInfo.
 */
using UnityEngine;


public class KingShieldLightItem : MonoBehaviour {

    public int indexOrder;
	void Start () {
	
	}
	
}
