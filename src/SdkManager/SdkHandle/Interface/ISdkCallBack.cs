/*
 * The fourteen answers the SDK can send back, each with one string: a finish and a failure
 * callback for init, login, logout and account switch, a cancel one as well for payment, plus
 * data, SDK-info and device-info transfers.
 */
namespace SdkManager.SdkHandle.Interface
{
    /// <summary>
    /// SDK回调Unity的方法
    /// </summary>
    public interface ISdkCallBack
    {
        void InitFinishCallBack(string info);

        void InitFaildCallBack(string info);

        void LoginFinishCallBack(string info);

        void LoginFaildCallBack(string info);

        void LogoutFinishCallBack(string info);

        void LogoutFaildCallBack(string info);

        void SwitchAccountFinishCallBack(string info);

        void SwitchAccountFaildCallBack(string info);

        void PayFinishCallBack(string info);

        void PayFaildCallBack(string info);

        void PayCancleCallBack(string info);

        void SdkDataTransferCallBack(string info);

        void SdkinfoTransfer(string info);

        void DeviceInfoCallBack(string info);
    }
}
