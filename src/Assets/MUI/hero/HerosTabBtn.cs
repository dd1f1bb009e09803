/*
 * Switches a tab button between three looks by making exactly one of three assigned objects
 * active, and starts it in the normal look.
 */
using UnityEngine;

public class HerosTabBtn : MonoBehaviour {

	public GameObject normal,down,disAbled;
	public int _state;



	// Use this for initialization
	void Start () {
		SetState (0);
	}

	/// <summary>
	/// Values other than 0, 1 or 2 still overwrite _state but leave every object's active flag
	/// unchanged.
	/// </summary>
	public void SetState (int state)
	{
		_state = state;
		//1可选中,2不能选中.
		if (state == 0) {
			normal.SetActive (true);
			down.SetActive (false);
			disAbled.SetActive (false);
		} else if (state == 1) {
			normal.SetActive (false);
			down.SetActive (true);
			disAbled.SetActive (false);
		} else if (state == 2) {
			normal.SetActive (false);
			down.SetActive (false);
			disAbled.SetActive (true);
		}
	}
}
