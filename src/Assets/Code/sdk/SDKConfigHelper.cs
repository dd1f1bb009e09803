/*
 * String constants naming six SDK callbacks: init, login, logout, pay, exit and user switch, all
 * fixed at compile time.
 */
namespace Assets.Code.sdk
{
    public static class SDKConfigHelper
    {
        public const string CallbackInitSDK = "InitSDK";
        public const string CallbackLogin = "Login";
        public const string CallbackLogout = "Logout";
        public const string CallbackPay = "Pay";
        public const string CallbackExitSDK = "ExitSDK";
        public const string CallbackSwitchUser = "SwitchUser";
    }
}
