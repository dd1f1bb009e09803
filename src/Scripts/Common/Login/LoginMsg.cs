/*
 * Shows a notice text downloaded as "gonggao.txt" from UrlManager.resUrl, and destroys itself when
 * its button is clicked.
 */
using UnityEngine;
using System.Collections;

public class LoginMsg : I10NLibrary.Extensions.ExtendedMonoBehaviour {


    public GameObject contentObj;

    string type;

    public UILabel btnNameLb;

    public UIButton EnterButton;

    IEnumerator Start()
    {
        UIEventListener.Get(EnterButton.gameObject).onClick = OnBtnClick;
        btnNameLb.text = CharConfig.Instance.btnName_ok;
        type = GlobalDataManager.infoJson["type"].ToString();

        WWW urlwww = new WWW(UrlManager.resUrl + "gonggao.txt");
        yield return urlwww;
        if (urlwww.error == null)
        {

            UILabel infoLable =contentObj.GetComponent<UILabel>();
            infoLable.text = urlwww.text;

            Debug.Log(infoLable.height);
            
            BoxCollider box = contentObj.GetComponent<BoxCollider>();

            // Below a height of 410 the collider is switched off; taller text gets a collider
            // sized to it, so a height of 800 gives size (575, 800, 1) centred at (286, -400, 0).
            if (infoLable.height < 410)
            {
                box.enabled = false;
            }
            else
            {
                box.size = new Vector3(575, infoLable.height, 1);
                box.center = new Vector3(286, -infoLable.height / 2, 0);
            }
        }

        // When the "type" value from GlobalDataManager.infoJson is "0", the child named "btn" is
        // hidden; this runs whether or not the download succeeded.
        if (type == "0")
        {

            transform.FindChild("btn").gameObject.SetActive(false);
        }
    }

   void OnBtnClick(GameObject go) {
       Destroy(gameObject);
   }
	
}
