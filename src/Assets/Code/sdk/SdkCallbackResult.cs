/*
 * Result codes for SDK callbacks, from Success 0 to Processing 3.
 */
namespace Assets.Code.sdk
{
    public enum SdkCallbackResult
    {
        Success = 0,
        Failed = 1,
        Canceled = 2,
        Processing = 3
    }
}
