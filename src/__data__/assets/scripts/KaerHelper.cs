/*
 * Starts the login music and sends network request "59". When the reply's flag is 1, it opens
 * kaerPanel with the reply, unless that panel is already open. Move slides and turns currentObj to
 * one of four preset camera-like poses.
 */
using UnityEngine;
using Y4;
public class KaerHelper : MonoBehaviour
{
    public GameObject posObj1;
    public GameObject posObj2;
    public GameObject posObj3;
    public GameObject posObj4;
    public GameObject currentObj;
    // Use this for initialization
    void Start()
    {
        SoundManager.play("login", null, true, true);
        Common.netRequest("59", setData);

    }
    public void setData(ReponseBody data)
    {
        if (data.flag == 1)
        {
            if (GameUiHandler.instance.GetClidByName("kaerPanel", false) == null)
            {
                GameObject obj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("kaer/kaerPanel") as GameObject);
                obj.GetComponent<KaerPanel>().SetInfo(data);
            }
        }
    }
    /// <summary>
    /// type runs from 1 to 4 and selects a matching position and rotation. Any other value throws
    /// an index error. Both tweens are linear and last 0.5 seconds. When the move ends,
    /// deadComplete is sent to this GameObject.
    /// </summary>
    public void Move(int type)
    {
        Vector3[] poslist = new Vector3[] { new Vector3(26.59865f, 3.763083f, 22.52586f), new Vector3(24.16381f, 5.825027f, 24.25354f), new Vector3(28.05479f, 12.04496f, 25.2646f), new Vector3(21.38938f, 3.782902f, 23.19623f) };
        Vector3[] rotlist = new Vector3[] { new Vector3(8.558125f, -31.81583f, 0), new Vector3(35.85663f, -27.24707f, 0), new Vector3(61.2152f, -44.35345f, 0), new Vector3(25.22124f, 36.04255f, 4.499459f) };
        currentObj.SetActive(true);
        iTween.MoveTo(currentObj, iTween.Hash("position", poslist[type - 1], "easetype", iTween.EaseType.linear, "oncomplete", "deadComplete", "oncompletetarget", this.gameObject, "time", 0.5f));
        iTween.RotateTo(currentObj, iTween.Hash("rotation", rotlist[type - 1], "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
    
}
