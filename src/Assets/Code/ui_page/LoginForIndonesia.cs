/*
 * Login page with a Facebook button. Awake sets the static Instance and wires the button to open
 * the SDK login view with LoginType cast to an int. SdkLoginCallback shows the start-game page and
 * hides this one. OnDestroy clears Instance so it does not keep pointing at a destroyed page.
 */
using UnityEngine;
using I10NLibrary.Extensions;

namespace Assets.Code.module.login
{
    public class LoginForIndonesia : ExtendedMonoBehaviour
    {
        /// <summary>
        /// The enum order sets the ints sent to the SDK: google 0, facebook 1.
        /// </summary>
        public enum LoginType
        {
            google,
            facebook
        }
        private UIButton googlePlayBtn;
        public UIButton FacebookBtn;
        public GameObject StartGamePage;
        private static LoginForIndonesia _instance;
        public static LoginForIndonesia Instance
        {
            get { return _instance; }
        }
        private void Awake()
        {
            _instance = this;
            UIEventListener.Get(FacebookBtn.gameObject).onClick = FacebookLogin;
            FacebookBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("Facebook");
        }
        private void GooglePlayLogin(GameObject go)
        {
            Debug.Log("googleplayLogin Button Onclick");
            // faceBookType is set before the login view opens.
            SDKHandlerCallBack.faceBookType = "1";
            SDKHandler.showLoginView((int)LoginType.google);
        }
        private void FacebookLogin(GameObject go)
        {
            Debug.Log("googleplayLogin Button Onclick");
            SDKHandlerCallBack.faceBookType = "1";
            SDKHandler.showLoginView((int)LoginType.facebook);
        }


        public void SdkLoginCallback()
        {
            StartGamePage.SetActive(true);
            this.gameObject.SetActive(false);
        }
        void OnDestroy()
        {
            _instance = null;
        }

    }
}
