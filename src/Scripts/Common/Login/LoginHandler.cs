/*
 * Drives the login panel: it fills the name and password inputs from accounts remembered in
 * PlayerPrefs, and it offers a drop-down of up to four saved names when more than one exists. The
 * "userInfo" and "password" keys hold parallel lists joined by loginSystem.splitChar, so index i
 * in one matches index i in the other, and every method here splits both lists the same way. A
 * login click sends request "63" and, on a non-zero flag, saves the account through loginSystem
 * and moves to view 3. Selecting or clearing a drop-down item goes back through the callbacks
 * handed to each NameRecordItem.
 */
using System;
using System.Text;
using UnityEngine;
using Y4;



public class LoginHandler : I10NLibrary.Extensions.ExtendedMonoBehaviour {


    public UIInput nameLbl;

    public UIInput pwdLbl;

    /// <summary>
    /// Set in Start to the grid's grandparent, this object is shown and hidden as the whole
    /// drop-down list, so ClickHandler relies on Start having run.
    /// </summary>
    GameObject scrollViewGo;
    public GameObject bgGo;
    
    public UIGrid grid;

    public GameObject dropDownBtn;


    public GameObject prefabItem;

    public GameObject registerBtn;

    public GameObject loginBtn;

    public LoginRegisterSystem loginSystem;

    void Start() {
        nameLbl.defaultText = CharConfig.Instance.inputName;
        pwdLbl.defaultText = CharConfig.Instance.inputPassWord;
        registerBtn.GetComponentInChildren<UILabel>().text = string.Format("[{0}]{1}", "EAE0B5", CharConfig.Instance.btnName_register);
        loginBtn.GetComponentInChildren<UILabel>().text = string.Format("[{0}]{1}", "EAE0B5", CharConfig.Instance.btnName_login);
        scrollViewGo = grid.transform.parent.parent.gameObject;


        // One handler serves all four objects and tells them apart by reference; anything other
        // than the register, login and background objects is treated as the drop-down button.
        UIEventListener.Get(registerBtn).onClick = ClickHandler;
        UIEventListener.Get(loginBtn).onClick = ClickHandler;
        UIEventListener.Get(dropDownBtn).onClick = ClickHandler;
        UIEventListener.Get(bgGo).onClick = ClickHandler;

        InitInfo();
    }

    /// <summary>
    /// Hides the drop-down button first so it stays hidden when nothing is saved, then prefills the
    /// inputs with entry 0, which SavePlayerPrefs keeps as the most recently used account.
    /// </summary>
    void InitInfo()
    {
        dropDownBtn.SetActive(false);

        if (PlayerPrefs.HasKey("userInfo"))
        {
            string[] names = PlayerPrefs.GetString("userInfo").Split(new char[] { loginSystem.splitChar }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] pwds = PlayerPrefs.GetString("password").Split(new char[] { loginSystem.splitChar }, System.StringSplitOptions.RemoveEmptyEntries);

            if (names.Length <= 1)
                dropDownBtn.SetActive(false);
            else
                dropDownBtn.SetActive(true);

            if (names.Length > 0 && pwds.Length > 0)
            {
                nameLbl.value = names[0];
                pwdLbl.value = pwds[0];
            }
        }
    }

    private void ClickHandler(GameObject go) {
        SoundManager.clickSound();
        if (go == registerBtn){
            StartCoroutine(loginSystem.ExchangeView(2));
        }
        else if (go == loginBtn) {

            // The argument array is built at click time, but the callback trims the inputs again
            // to decide whether to save; a flag of 0 ends the callback with no change.
            Common.netRequest("63", (data) => {

                if (data.flag == 0)
                    return;

                string _name = nameLbl.value.Trim();
                string pwd = pwdLbl.value.Trim();

                // Only a non-empty name and password are saved and lead to the next view;
                // otherwise a message reports the empty input.
                if (!string.IsNullOrEmpty(_name) && !string.IsNullOrEmpty(pwd))
                {
                    loginSystem.SavePlayerPrefs(_name, pwd);
                    if (data.instPlayerTeam != null && data.instPlayerTeam.Count > 0)
                        GlobalDataManager.player = data.instPlayerTeam[0];
                    
                    GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/systemMsg"));

                    SDKAndroid.af_login(0.ToString());

                    StartCoroutine(loginSystem.ExchangeView(3));
                }
                else {
                    MessageBox.ShowSingle(_("输入的账号或密码为空"));
                    return;
                }

            }, true, new string[] { nameLbl.value.Trim(), pwdLbl.value.Trim(),SystemInfo.deviceUniqueIdentifier});
      }
        else if (go == bgGo)
        {
            scrollViewGo.SetActive(false);
        }
        else//dropBtn
        {
            // Each press toggles the list; closing it ends here, and opening it rebuilds the items
            // from the current saved names.
            scrollViewGo.SetActive(!scrollViewGo.activeInHierarchy);

            if (!scrollViewGo.activeInHierarchy)
            {
                return;
            }

            string[] names = PlayerPrefs.GetString("userInfo").Split(new char[] { loginSystem.splitChar }, System.StringSplitOptions.RemoveEmptyEntries);

            // With fewer than two saved names the method returns before any items are rebuilt.
            if (names.Length <= 1)
            {
                return;
            }
            if (string.IsNullOrEmpty(PlayerPrefs.GetString("userInfo")))
            {
                return;
            }

          
          
            Common.ClearChildren(grid.gameObject);

            for (int i = 0; i < names.Length; i++)
            {
                // Only indices 0 to 3 get an item, so at most four names are listed; with six
                // saved names the last two are not shown.
                if (i > 3)
                {
                    break;
                }

                GameObject itemGameobject = GameObject.Instantiate(prefabItem) as GameObject;
                Common.AddChild(grid.gameObject, itemGameobject);
                var item = itemGameobject.GetComponent<NameRecordItem>();
                // The index passed here is the position in the stored lists, which OnSelectName
                // and OnClearInfo use to look the name and password up again.
                item.SetItem(i, names[i], OnSelectName, OnClearInfo);
            }


            grid.Reposition();
        }

        return;

    }

    /// <summary>
    /// Closes the list and loads the chosen account into both inputs and into loginSystem.uName and
    /// uPwd, reading both stored lists at the item's index.
    /// </summary>
    private void OnSelectName(int itemId)
    {
        SoundManager.clickSound();
        scrollViewGo.SetActive(false);

        string[] names = PlayerPrefs.GetString("userInfo").Split(new char[] { loginSystem.splitChar }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] pwds = PlayerPrefs.GetString("password").Split(new char[] { loginSystem.splitChar }, System.StringSplitOptions.RemoveEmptyEntries);

        nameLbl.value = loginSystem.uName = names[itemId];
        pwdLbl.value = loginSystem.uPwd = pwds[itemId];

    }

    /// <summary>
    /// Removes one saved account and rebuilds both the list and the stored strings from what is
    /// left. Kept entries are numbered by count, so item ids match their new positions: with a*b*c
    /// and item 1 cleared, "a*c" is stored and the items get ids 0 and 1.
    /// </summary>
    private void OnClearInfo(int itemId)
    {
        SoundManager.clickSound();
        string[] names = PlayerPrefs.GetString("userInfo").Split(new char[] { loginSystem.splitChar }, System.StringSplitOptions.RemoveEmptyEntries);
        string[] pwds = PlayerPrefs.GetString("password").Split(new char[] { loginSystem.splitChar }, System.StringSplitOptions.RemoveEmptyEntries);

        int count = 0;
        StringBuilder nameSb = new StringBuilder();
        StringBuilder pwdSb = new StringBuilder();

        Common.ClearChildren(grid.gameObject);

        for (int i = 0; i < names.Length; i++)
        {
            // Once four entries are kept the loop stops, and later entries are not written back,
            // so they leave PlayerPrefs too.
            if (count > 3)
            {
                break;
            }

            if (i == itemId)
            {
                continue;
            }

            nameSb.Append(names[i] + loginSystem.splitChar);
            pwdSb.Append(pwds[i] + loginSystem.splitChar);

            GameObject itemGameobject = GameObject.Instantiate(prefabItem) as GameObject;
            Common.AddChild(grid.gameObject, itemGameobject);
            var item = itemGameobject.GetComponent<NameRecordItem>();
            item.SetItem(count, names[i], OnSelectName, OnClearInfo);
            count++;
        }

        grid.Reposition();

        // Each append leaves a trailing split char, which is trimmed here; when nothing is left,
        // both keys are set to empty strings.
        if (nameSb.Length > 0)
        {
            nameSb = nameSb.Remove(nameSb.Length - 1, 1);
            pwdSb = pwdSb.Remove(pwdSb.Length - 1, 1);
        }

        // 存储到缓存
        PlayerPrefs.SetString("userInfo", nameSb.ToString());
        PlayerPrefs.SetString("password", pwdSb.ToString());

        // With one or no names left the drop-down button is hidden, as in InitInfo.
        if (count <= 1)
        {
            dropDownBtn.SetActive(false);
        }
    }

}
