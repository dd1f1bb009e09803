using System;
using UnityEngine;

public class SkipGuideHandler : MonoBehaviour
{
    public GameObject skipBtn;
    private UISprite sprite;

    private void Start()
    {
        GameObject.DontDestroyOnLoad(base.gameObject);
    }

    public void Skip()
    {
        GlobalDataManager.isSkipGuide = true;
        Common.netRequest("175", null, false, new string[] { 25 + string.Empty, 0 + string.Empty });
        PlayerPrefs.SetString("guideIdStr" + GlobalDataManager.player.userId, 25 + "=" + 0 );
        GuideHandler.currentId = 0;
        GuideHandler.currentStep = 0;
        if (GuideHandler.guideObj != null)
        {
            GuideInfo.stepInfo = null;
            UnityEngine.Object.Destroy(GuideHandler.guideObj);
        }
        if (GuideTalkHandler.instance != null)
        {
            UnityEngine.Object.Destroy(GuideTalkHandler.instance.gameObject);
        }
        GuideMaskPanel.instance.Show(false);
        if ((SelectLevel.Instance != null) && (SelectLevel.Instance.scrollView != null))
        {
            SelectLevel.Instance.scrollView.enabled = true;
        }
        UnityEngine.Object.Destroy(base.gameObject);
    }
	
	private void Update () {
	
	}
}
