/*
 * The ten requests the game can send to the SDK, from initialisation and account actions to
 * purchase and device info, each passing one string of information.
 */
namespace SdkManager.SdkHandle.Interface
{
    /// <summary>
    /// Unity向SDK发起的请求
    /// </summary>
    public interface ISdkCall
    {
        void StartInitSDK(string info);

        void GetSdkInfo(string info);

        void GetChannelName(string info);

        void LoginAccount(string info);

        void LogoutAccount(string info);

        void SwitchAccount(string info);

        void ExitGame(string info);

        void Purchase(string info);

        void GetDeviceInfo(string info);

        void SubmitExtendData(string info);
    }
}
