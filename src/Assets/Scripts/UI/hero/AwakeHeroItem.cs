using UnityEngine;


/// <summary>
/// 类描述:觉醒英雄选择
/// </summary>
public class AwakeHeroItem : MonoBehaviour {

    public GameObject select;
    public UISprite head;
    public UISprite qualityBg;
    public UISprite outBg;
    public GameObject unknown;

	void Start () 
    {
	
	}

    public void SetInfo(DictHero hero)
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
