/*
 * Drives the register form: once the two passwords match, it sends request "163" with the device
 * id, name, password and platform id, in that order. On a non-zero flag the returned account is
 * stored in loginSystem and PlayerPrefs, and the view moves to 3; the return button goes back to
 * view 1.
 */
using UnityEngine;
using Y4;

public class RegisterHandler : I10NLibrary.Extensions.ExtendedMonoBehaviour
{

    public UIInput nameLbl;

    public UIInput pwdLbl;

    public UIInput repwdLbl;


    public UILabel nameLb;
    public UILabel passWordLb;
    public UILabel rePassWordLb;

    public GameObject registerBtn;

    public GameObject returnBtn;

    public LoginRegisterSystem loginSystem;

    void Start()
    {
        nameLb.text = CharConfig.Instance.inputName;
        passWordLb.text = CharConfig.Instance.inputPassWord;
        rePassWordLb.text = _("确认登录密码");

        registerBtn.GetComponentInChildren<UILabel>().text = string.Format("[{0}]{1}", "EAE0B5", CharConfig.Instance.btnName_register);
        returnBtn.GetComponentInChildren<UILabel>().text = string.Format("[{0}]{1}", "EAE0B5", CharConfig.Instance.lbName_return);

        UIEventListener.Get(registerBtn).onClick = ClickHandler;
        UIEventListener.Get(returnBtn).onClick = ClickHandler;
    }

    private void ClickHandler(GameObject go)
    {
        if (go == registerBtn)
        {

            if (pwdLbl.value.Trim() != repwdLbl.value.Trim())
            {
                MessageBox.ShowSingle(_("两次输入的密码不一致"));
                return;
            }
            // A null or empty platform id is replaced by "0" before the request arguments are
            // built.
            if (GlobalDataManager.platformId == null || GlobalDataManager.platformId == string.Empty)
            {
                GlobalDataManager.platformId = 0 + string.Empty;
            }
            Common.netRequest("163", (data) => {
                if (data.flag == 0)
                    return;
                // The saved name and password come from the reply, not from the inputs, and the
                // player is set only when exactly one team entry comes back.
                if (data.instUser != null && data.instUser.Count > 0)
                {
                    loginSystem.uName = data.instUser[0].userName;
                    loginSystem.uPwd = data.instUser[0].passWord;

                    GlobalDataManager.UserName = data.instUser[0].userName;
                    loginSystem.SavePlayerPrefs(data.instUser[0].userName, data.instUser[0].passWord);
                    if (data.instPlayerTeam.Count == 1)
                    {
                        GlobalDataManager.player = data.instPlayerTeam[0];
                    }
                }
                // These two steps run for every non-zero flag, even when the reply holds no user.
                SDKAndroid.af_registration();
                StartCoroutine(loginSystem.ExchangeView(3));
            }, true, new string[] { SystemInfo.deviceUniqueIdentifier, nameLbl.value.Trim(), pwdLbl.value.Trim(), GlobalDataManager.platformId });

        }
        else if (go == returnBtn)
        {
            StartCoroutine(loginSystem.ExchangeView(1));
        }

    }
}
