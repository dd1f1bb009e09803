using UnityEngine;

public class EffectPlayOnDestroy : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		 
		Invoke("PlayEndHandler",2);
	}
	
	void OnDisable()
	{
	}
	
	void PlayEndHandler()
	{
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
