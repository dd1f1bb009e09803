/*
 * Adds a disabled look to the toggle: SetState shows a separate disabled object and hides the
 * toggle's active sprite and animation, or the reverse.
 */
using UnityEngine;

public class MyToggleHandler : UIToggle
{
	public GameObject disAble;
	public bool newEnable = true;

	public void SetState(bool state)
	{
        newEnable = state;
		if (!newEnable) 
		{
			disAble.SetActive(true);
			activeSprite.gameObject.SetActive(false);
			activeAnimation.gameObject.SetActive(false);
		}
		else
		{
			disAble.SetActive (false);
			activeSprite.gameObject.SetActive(true);
			activeAnimation.gameObject.SetActive(true);
		}
	}
}
