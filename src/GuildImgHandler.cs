/*
 * One script serves two objects, told apart by GameObject name: the "selectImg" preview and each
 * "imgItem" entry. Both load the texture at `UrlManager.guildImg` + "tx" + photo id. A click on an
 * entry passes its id to the `GuildImgManager` on "changeImg".
 */
using UnityEngine;

public class GuildImgHandler : MonoBehaviour
{


    private string _photoId;

    private GameObject changeImg;

	// Use this for initialization
	void Start () {
        // Looked up once here, so "changeImg" must already exist when this starts for `OnClick` to
        // reach the manager.
        changeImg =  GameObject.Find("changeImg");

        if (this.gameObject.name == "selectImg" )
        {
            // The preview starts on the faction's current photo until `setSelect` replaces it.
            this.gameObject.GetComponentInChildren<UITexture>().mainTexture = ResManager.getRes(UrlManager.guildImg + "tx" + GuildHandler.myFaction.headPhotoId) as Texture;
        }
	}

    public void setImg(string photoId)
    {
        _photoId = photoId;
        this.gameObject.GetComponentInChildren<UITexture>().mainTexture = ResManager.getRes(UrlManager.guildImg + "tx" + photoId) as Texture;
    }

    void OnClick()
    {
        if (this.gameObject.name == "imgItem")
        {
            changeImg.GetComponent<GuildImgManager>().setSelect(_photoId);
        }
    }
}
