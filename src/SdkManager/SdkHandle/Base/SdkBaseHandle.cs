/*
 * Carries SDK traffic in both directions between Unity and the current Android activity. Each
 * outgoing request method passes its own name and its string argument to CallAndroidMethod, which
 * invokes the method of that name on the activity. Each callback method hands its string unchanged
 * to the SdkBridge singleton, which does the logging and parsing. SdkBridge adds this component to
 * a GameObject named "AndroidSdkListener", the same name StrMessageReceiverObjName holds.
 */
using SdkManager.SdkHandle.Interface;
using UnityEngine;

namespace SdkManager.SdkHandle.Base
{
    /// <summary>
    /// SDK处理组件: 向安卓端发起调用, 并把安卓端的回调转交给SDK桥
    /// </summary>
    public class SdkBaseHandle : MonoBehaviour, ISdkCallBack, ISdkCall
    {
        // 安卓端UnityPlayer类名
        protected readonly string StrUnityPlayer = "com.unity3d.player.UnityPlayer";

        // 当前Activity的静态字段名
        protected readonly string StrCurrentActivity = "currentActivity";

        // 接收安卓消息的GameObject名称
        protected string StrMessageReceiverObjName = "AndroidSdkListener";

        /// <summary>
        /// Method name strings here must match the activity's Java method names exactly, because
        /// the lookup happens by string at run time.
        /// </summary>
        public void StartInitSDK(string info)
        {
            CallAndroidMethod("StartInitSDK", info);
        }

        public void GetSdkInfo(string info)
        {
            CallAndroidMethod("GetSdkInfo", info);
        }

        public void GetChannelName(string info)
        {
            CallAndroidMethod("GetChannelName", info);
        }

        public void LoginAccount(string info)
        {
            CallAndroidMethod("LoginAccount", info);
        }

        public void LogoutAccount(string info)
        {
            CallAndroidMethod("LogoutAccount", info);
        }

        public void SwitchAccount(string info)
        {
            CallAndroidMethod("SwitchAccount", info);
        }

        public void ExitGame(string info)
        {
            CallAndroidMethod("ExitGame", info);
        }

        public void Purchase(string info)
        {
            CallAndroidMethod("Purchase", info);
        }

        public void GetDeviceInfo(string info)
        {
            CallAndroidMethod("GetDeviceInfo", info);
        }

        /// <summary>
        /// SdkBridge sends bare keywords through this, such as "wifiInfo", and their answers come
        /// back through SdkinfoTransfer.
        /// </summary>
        public void SubmitExtendData(string info)
        {
            CallAndroidMethod("SubmitExtendData", info);
        }

        /// <summary>
        /// Callbacks keep no state of their own. Each one forwards to the same SdkBridge instance,
        /// which is created on first use.
        /// </summary>
        public void InitFinishCallBack(string info)
        {
            SdkBridge.GetInstance().InitFinishCallBack(info);
        }

        public void InitFaildCallBack(string info)
        {
            SdkBridge.GetInstance().InitFaildCallBack(info);
        }

        public void LoginFinishCallBack(string info)
        {
            SdkBridge.GetInstance().LoginFinishCallBack(info);
        }

        public void LoginFaildCallBack(string info)
        {
            SdkBridge.GetInstance().LoginFaildCallBack(info);
        }

        public void LogoutFinishCallBack(string info)
        {
            SdkBridge.GetInstance().LogoutFinishCallBack(info);
        }

        public void LogoutFaildCallBack(string info)
        {
            SdkBridge.GetInstance().LogoutFaildCallBack(info);
        }

        public void SwitchAccountFinishCallBack(string info)
        {
            SdkBridge.GetInstance().SwitchAccountFinishCallBack(info);
        }

        public void SwitchAccountFaildCallBack(string info)
        {
            SdkBridge.GetInstance().SwitchAccountFaildCallBack(info);
        }

        public void PayFinishCallBack(string info)
        {
            SdkBridge.GetInstance().PayFinishCallBack(info);
        }

        public void PayFaildCallBack(string info)
        {
            SdkBridge.GetInstance().PayFaildCallBack(info);
        }

        public void PayCancleCallBack(string info)
        {
            SdkBridge.GetInstance().PayCancleCallBack(info);
        }

        public void DeviceInfoCallBack(string info)
        {
            SdkBridge.GetInstance().DeviceInfoCallBack(info);
        }

        /// <summary>
        /// Pipe-separated payloads such as "BatteryPowerInfo|80" pass through here untouched;
        /// SdkBridge splits and dispatches them.
        /// </summary>
        public void SdkinfoTransfer(string info)
        {
            SdkBridge.GetInstance().SdkinfoTransfer(info);
        }

        public void SdkDataTransferCallBack(string info)
        {
            SdkBridge.GetInstance().SdkDataTransferCallBack(info);
        }

        /// <summary>
        /// 调用当前Activity上的安卓方法
        /// </summary>
        /// <param name="method">安卓方法名</param>
        /// <param name="info">传给安卓端的参数</param>
        public void CallAndroidMethod(string method, string info)
        {
            // A fresh class and activity reference is fetched on every call and released by the
            // using blocks, so no Java reference outlives the call.
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass(StrUnityPlayer))
            {
                using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>(StrCurrentActivity))
                {
                    // The generic argument makes the Java method's return type string, and that
                    // result is discarded.
                    currentActivity.Call<string>(method, info);
                }
            }
        }
    }
}
