using UnityEngine;

public class TTFightWaveHandler : MonoBehaviour {

	/// <summary>
	/// The wave lb.
	/// </summary>
	public UILabel waveLb;

	/// <summary>
	/// The next button.
	/// </summary>
	public GameObject nextBtn;
	
	/// <summary>
	/// The auto lb.
	/// </summary>
	public UILabel autoLb;
	
	/// <summary>
	/// The result.
	/// </summary>
	public UISprite result;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
