/*
 * Counts GuildHandler.WaitTime down by one each second from Start, and stops the repeating call
 * once it reaches zero or when the object is destroyed.
 */
using UnityEngine;

public class GuildCratePanel : MonoBehaviour {
	
	// Use this for initialization
	void Start()
	{
		InvokeRepeating("TimeOutHandler", 0f, 1f);
	}

    void TimeOutHandler()
    {
        if (GuildHandler.WaitTime > 0)
        {
            GuildHandler.WaitTime--;
        }
        else
        {
            CancelInvoke("TimeOutHandler");
        }
    }

    void OnDestroy()
    {
        Debug.Log("cancle Invoke");
        CancelInvoke("TimeOutHandler");
    }

}
