/*
 * Password change dialog. Saved accounts live in PlayerPrefs "userInfo" and "password" as
 * '*'-joined lists in matching order. Start shows the first entry of each list and keeps them as
 * the current credentials. OK checks that both new-password fields match and sends request "229"
 * with the name, old password and new password. The callback moves the returned account to the
 * front of both lists, destroys "gameUI" and loads the login scene.
 */
using UnityEngine;
using System.Collections.Generic;
using I10NLibrary.Extensions;
using Y4;

public class ChangePassWordHandler : ExtendedMonoBehaviour {

    public UILabel leftLb1;
    public UILabel leftLb2;
    public UILabel leftLb3;
    public UILabel leftLb4;

    public UILabel rightLb1;
    public UILabel rightLb2;
    public UIInput rightInput1;
    public UIInput rightInput2;

    public GameObject okbtn;
    public GameObject canclebtn;

    private string userName;
    private string passWord;


    /// <summary>
    /// Separator for both saved lists; a name or password containing '*' would throw the two lists
    /// out of line.
    /// </summary>
    private char splitChar = '*';
    /// <summary>
    /// Shared between the two GetNewString calls: the name call sets it and the password call
    /// reuses it, so the same position is removed from both lists.
    /// </summary>
    private int nameIndex = -1;
	// Use this for initialization
	void Start () {
	    string userInfo =  PlayerPrefs.GetString("userInfo");
	    string pwd =  PlayerPrefs.GetString("password");
	    // Empty entries are dropped here, and the first remaining name and password are taken as
	    // the current account.
	    string[] userNames = userInfo.Split(new char[] { splitChar }, System.StringSplitOptions.RemoveEmptyEntries);   
	    string[] pwds = pwd.Split(new char[] { splitChar }, System.StringSplitOptions.RemoveEmptyEntries);
	    userName = userNames[0];
	    passWord = pwds[0];
	    rightLb1.text = "[FFDE00]" + userNames[0];
	    rightLb2.text = "[FFDE00]" + pwds[0];
        leftLb1.text = "[EAE0B5]"+@_("用户名");
        leftLb2.text = "[EAE0B5]" + @_("旧密码");
        leftLb3.text = "[EAE0B5]" + @_("新密码");
        leftLb4.text = "[EAE0B5]" + @_("确认密码");

        rightInput1.GetComponent<UILabel>().text = @_("输入新密码");
        rightInput2.GetComponent<UILabel>().text = @_("重复新密码");
        okbtn.GetComponentInChildren<UILabel>().text =@_("确定");
        canclebtn.GetComponentInChildren<UILabel>().text = @_("取消");
	    UIEventListener.Get(okbtn).onClick = ButtonClickHandler;
	    UIEventListener.Get(canclebtn).onClick = ButtonClickHandler;
	}

    public void ButtonClickHandler(GameObject obj)
    {
        SoundManager.clickSound();
        if (obj == okbtn)
        {
            if (rightInput1.value.Trim() != rightInput2.value.Trim())
            {
                MessageBox.ShowSingle(@_("两次输入的密码不一致"));
                return;
            }
            Common.netRequest("229", CallBackHandler, true, userName, passWord, rightInput1.value.Trim());
        }
        else
        {
            GameUiHandler.instance.RemoveToGameUi(gameObject);
        }
    }

    void CallBackHandler(ReponseBody data)
    {
        // Saves the name and password from the response's first instUser entry.
        SavePlayerPrefs(data.instUser[0].userName, data.instUser[0].passWord);
    }

    private void SavePlayerPrefs(string _name, string pwd)
    {
        GlobalDataManager.UserName = _name;

        if (PlayerPrefs.HasKey("userInfo"))
        {
            string nameStr = PlayerPrefs.GetString("userInfo");
            string pwdStr = PlayerPrefs.GetString("password");
            // This is a substring test on the whole joined string; GetNewString then looks for an
            // exact entry.
            if (nameStr.Contains(_name))
            {
                _name = GetNewString(nameStr, _name);
                pwd = GetNewString(pwdStr, pwd,1);
            }
            else
            {
                // An unseen account is put in front: name "b" with "a*c" gives "b*a*c", and its
                // password is prepended the same way.
                _name = _name + splitChar + nameStr;
                pwd = pwd + splitChar + pwdStr;
            }
            PlayerPrefs.SetString("userInfo", _name);
            PlayerPrefs.SetString("password", pwd);
        }
        else
        {
            PlayerPrefs.SetString("userInfo", _name);
            PlayerPrefs.SetString("password", pwd);
        }

        // The whole game UI root is destroyed before the login scene loads.
        Destroy(GameObject.Find("gameUI"));
        Application.LoadLevel("login");
    }

    /// <summary>
    /// 得到排序改变后的字符串
    /// </summary>
    /// <param name="type">如果是passWord 那么就是1</param>
    private string GetNewString(string oldStr, string newStr, int type = 0)
    {
        // Moves newStr to the front. "a*b*c" with "b" sets nameIndex to 1 and gives "b*a*c". The
        // password call (type 1) then removes index 1 too, so "p1*p2*p3" with "q" gives "q*p1*p3".
        // The name call must run first.
        var oldArr = new List<string>();
        // Unlike Start, this split keeps empty entries, so positions line up with the raw stored
        // string.
        oldArr.AddRange(oldStr.Split(splitChar));
        if (type == 0)
        {
            nameIndex = oldArr.IndexOf(newStr);
        }
        if (nameIndex != -1)
        {
            oldArr.RemoveAt(nameIndex);
        }
        var stringBuilder = new System.Text.StringBuilder();
        stringBuilder.Append(newStr);
        foreach (string name in oldArr)
        {
            stringBuilder.Append(splitChar + name);
        }
        return stringBuilder.ToString();
    }
}
