/*
 * When this reward display is disabled, BottleSystem is asked to refresh.
 */
using UnityEngine;

public class BottleRewardSystem : RewardAnimation
{

		void OnDisable ()
		{
				BottleSystem.Instance.OnRefresh ();
		}


}
