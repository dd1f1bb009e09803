/*
 * Switches between the login, register and next-step views, and keeps the remembered accounts in
 * PlayerPrefs as splitChar-joined name and password lists with the latest account first. Start
 * plays the "login" sound and opens the login view, while the login and register handlers call
 * SavePlayerPrefs and ExchangeView.
 */
using UnityEngine;
using System.Collections;
using Y4;
using System.Text;
using System.Collections.Generic;

public class LoginRegisterSystem : I10NLibrary.Extensions.ExtendedMonoBehaviour 
{

    //登录登录页面
    public GameObject loginUI2;

    public GameObject enterGame;

    public GameObject login;
    public GameObject register;

    public char splitChar = '*';

    private GameObject curTypeObj;

    public string uName;
    public string uPwd;

    /// <summary>
    /// Holds the index found by the last name call of GetNewString; the password call that follows
    /// reuses it, so the name must be processed first.
    /// </summary>
    int nameIndex= -1;

	void Start () {

        SoundManager.play("login", null, true, true);
        StartCoroutine(ExchangeView(1));
    }


    /// <summary>
    /// With no saved data the pair is stored alone; otherwise it is moved or added to the front of
    /// both lists. Contains is a substring test, so if no whole entry equals the name, nothing is
    /// removed and the name is just prepended.
    /// </summary>
    public void SavePlayerPrefs(string _name, string pwd)
    {
        GlobalDataManager.UserName = _name;
        if (PlayerPrefs.HasKey("userInfo"))
        {
            string userInfo = PlayerPrefs.GetString("userInfo");
            string password = PlayerPrefs.GetString("password");

            if (userInfo.Contains(_name))
            {
                _name = GetNewString(userInfo, _name);
                pwd = GetNewString(password, pwd, 1);

            }
            else
            {
                _name = _name + splitChar + userInfo;
                pwd = pwd + splitChar + password;
            }

        }

        PlayerPrefs.SetString("userInfo", _name);
        PlayerPrefs.SetString("password", pwd);

    }

    /// <summary>
    ///  将新的用户插入到排在第一个。
    /// </summary>
    /// <param name="oldStr"></param>
    /// <param name="newStr"></param>
    /// <returns></returns>
    private string GetNewString(string oldStr, string newStr, int type = 0)
    {
        // Example: old "b*a*c" with new "a" finds index 1 and gives "a*b*c"; the password call
        // with "pb*pa*pc" and "pa2" then removes index 1 and gives "pa2*pb*pc".
        List<string> tempList = new List<string>();

        tempList.AddRange(oldStr.Split(new char[] { splitChar}));

        if (type == 0)
        {
            nameIndex = tempList.IndexOf(newStr);
        }
        if (nameIndex != -1)
        {
            tempList.RemoveAt(nameIndex);
        }

        StringBuilder sb = new StringBuilder();
        sb.Append(newStr);
        foreach (var item in tempList)
        {
            sb.Append(splitChar + item);
        }

        return sb.ToString();
    }

    public IEnumerator ExchangeView(int type)//1登录，2注册,3显示下一步
    {
        if (type == 1)
        {
            login.SetActive(true);
            curTypeObj = login;
            register.SetActive(false);
        }
        else if (type == 2)
        {
            register.SetActive(true);
            curTypeObj = register;
            login.SetActive(false);
        }
        else
        {
            // Any type other than 1 or 2 hides both forms and shows loginUI2.
            register.SetActive(false);
            login.SetActive(false);
            loginUI2.SetActive(true);
        }

        yield return new WaitForSeconds(0f);

    }
	
}
