/*
 * Drives the guild-photo picker. `Start` marks the faction's current photo as selected, labels the
 * submit button and fills the table with entries. Clicking an entry calls `setSelect`, which
 * records the id and updates the preview. Submitting asks for confirmation before sending the
 * chosen id.
 */
using UnityEngine;
using Y4;
using System;

public class GuildImgManager : I10NLibrary.Extensions.ExtendedMonoBehaviour {

    public GameObject selectGameObj;

    public GameObject subMitBtn;

    public UITable table;

    public GameObject imgItem;


    /// <summary>
    /// The id that is previewed and that gets submitted, kept in step with the preview by
    /// `setSelect`.
    /// </summary>
    private string _photoId;
 
	// Use this for initialization
	void Start () {
        setSelect(GuildHandler.myFaction.headPhotoId);
        UIEventListener.Get(subMitBtn).onClick = ChangImg;
        subMitBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("确定头像");

        initTexData();

	}

    public void setSelect(string photoId) {
        _photoId = photoId;
        selectGameObj.GetComponent<GuildImgHandler>().setImg(photoId);
    }


    private void initTexData() {
        // The loop runs for i = 1 to 6, so the entries carry the photo ids "1" through "6".
        for (int i = 1; i < 7; i++)
        {
            GameObject imgInstance = NGUITools.AddChild(table.gameObject, imgItem);
            imgInstance.SetActive(true);
            imgInstance.GetComponent<GuildImgHandler>().setImg(i + string.Empty);
            table.Reposition();
        }
    }

    void ChangImg(GameObject o)
    {

        // Sends request "136" with the selected id and "1" only when an id is selected.
        Action dotask = delegate {
            if (!string.IsNullOrEmpty(_photoId))
            {
                Common.netRequest("136",changeImgResult, true,_photoId,"1");
            }
        };

        // Declining the confirmation destroys this picker panel.
        Action noTask = delegate {
            if(this.gameObject != null)
            Destroy(this.gameObject);
        };

        MessageBox.Show(dotask, noTask, "确定修改头像？","确定","");
    }

    void changeImgResult(ReponseBody data)
    {
        if (data.flag == 1)
        {
            // On success, the local faction record takes the id, so later panels show the new
            // photo without refetching. The value is `_photoId` as it stands when the response
            // arrives.
            GuildHandler.myFaction.headPhotoId = _photoId;
        }
    }
}
