using System.IO;
using SdkManager.SdkHandle.Base;
using SdkManager.SdkHandle.Interface;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace SdkManager
{

    /// <summary>
    /// sdk访问桥控制模块类  
    /// </summary>
    public class SdkBridge : ISdkCallBack, ISdkCall
    {
        // SDK桥对象  
        private static SdkBridge instance;

        // SDK访问控制类对象  
        private static SdkBaseHandle _sdkController;

        //SDK硬件通讯对象数据载体
        private static GameObject _sdkListener;

        /// <summary>
        /// Private so the only way to get the bridge is GetInstance, which keeps one shared
        /// instance.
        /// </summary>
        private SdkBridge()
        { }

        /// <summary>
        /// 获取SDK访问实体对象  
        /// </summary>
        /// <returns>The instance.</returns>
        public static SdkBridge GetInstance()
        {
            // Created lazily on first call; there is no locking, so this assumes calls come from
            // Unity's main thread.
            return instance ?? (instance = new SdkBridge());
        }

        /// <summary>
        /// 初始化SDK监听对象
        /// </summary>
        void InitSdkListener()
        {
            //如果SDK硬件通讯已初始化 直接返回
            if (_sdkListener != null)
            {
                return;
            }
            // The name must match StrMessageReceiverObjName in SdkBaseHandle, since Android
            // messages are delivered to a GameObject by name.
            _sdkListener = new GameObject("AndroidSdkListener");
            // Kept across scene loads so the Android side can still reach the listener after the
            // menu scene is replaced.
            Object.DontDestroyOnLoad(_sdkListener);
        }

        /// <summary>
        /// SDK初始化
        /// </summary>
        /// <param name="info"></param>
        public void StartInitSDK(string info)
        {
            //添加SDK处理控制器必要的GameObject对象
            InitSdkListener();
            // Each call adds another SdkBaseHandle to the same listener object, so this is meant
            // to run once per session.
            _sdkController = _sdkListener.AddComponent<SdkBaseHandle>();
            if (_sdkController == null)
            {
                Debug.LogError("未能初始化sdk处理组件,请检查");
                return;
            }
            _sdkController.StartInitSDK(info);
        }

        /// <summary>
        /// 获取SDK渠道信息  
        /// </summary>
        /// <param name="info">sdk包户名,渠道名称,游戏名称,渠道后台key</param>
        public void GetSdkInfo(string info)
        {
            // Every request below is dropped without notice until StartInitSDK has created the
            // controller.
            if (_sdkController != null)
            {
                _sdkController.GetSdkInfo(info);
            }
        }
        /// <summary>  
        /// 获取渠道打包名称  
        /// </summary>
        /// <param name="info">发送空字符串而已</param>
        public void GetChannelName(string info)
        {
            if (_sdkController != null)
            {
                _sdkController.GetChannelName(info);
            }
        }

        /// <summary>  
        /// 用户登录账号逻辑  
        /// </summary>
        /// <param name="info">发送空字符串而已</param>
        public void LoginAccount(string info)
        {
            if (_sdkController != null)
            {
                _sdkController.LoginAccount(info);
            }
        }

        /// <summary>  
        /// 用户登出操作方法  
        /// </summary>
        /// <param name="info">用户登出字符串,发送空字符串而已</param>
        public void LogoutAccount(string info)
        {
            if (_sdkController != null)
            {
                _sdkController.LogoutAccount(info);
            }
        }

        /// <summary>  
        /// 用户账号切换操作方法  
        /// </summary>
        /// <param name="info">发送空字符串而已</param>
        public void SwitchAccount(string info)
        {
            if (_sdkController != null)
            {
                _sdkController.SwitchAccount(info);
            }
        }
        /// <summary>  
        /// 用户退出游戏  
        /// </summary>
        /// <param name="info">发送空字符串而已</param>
        public void ExitGame(string info)
        {
            if (_sdkController != null)
            {
                _sdkController.ExitGame(info);
            }
        }
        /// <summary>
        /// 游戏购买接口
        /// </summary>
        /// <param name="info">订单信息为json格式</param>
        public void Purchase(string info)
        {
            if (_sdkController != null)
            {
                _sdkController.Purchase(info);
            }
        }

        /// <summary>
        /// Asks the platform for device data; the answer comes back through DeviceInfoCallBack.
        /// </summary>
        public void GetDeviceInfo(string info)
        {
            if (_sdkController != null)
            {
                _sdkController.GetDeviceInfo(info);
            }
        }
        /// <summary>
        /// 提交用户数据
        /// </summary>
        /// <param name="info">Json数据</param>
        public void SubmitExtendData(string info)
        {
            if (_sdkController != null)
            {
                _sdkController.SubmitExtendData(info);
            }
        }

        /// <summary>  
        /// sdk初始化应答操作方法  
        /// </summary>
        /// <param name="info">sdk初始化返回一个应答bool值,true标识SDK初始化成功</param>
        public void InitFinishCallBack(string info)
        {
            // The result callbacks here only log; no game state changes on login, logout or
            // payment results.
            Debug.Log("InitFinishCallBack::" + info);
        }

        /// <summary>  
        /// sdk初始化失败方法  
        /// </summary>
        /// <param name="info">sdk初始化失败会返回失败的信息</param>
        public void InitFaildCallBack(string info)
        {
            Debug.Log("InitFaildCallBack::" + info);
        }

        /// <summary>  
        /// 登陆成功操作方法  
        /// </summary>
        /// <param name="info">登陆成功信息json</param>
        public void LoginFinishCallBack(string info)
        {
            Debug.Log("LoginFinishCallBack::" + info);
        }

        /// <summary>
        /// 登陆失败方法 
        /// </summary>
        /// <param name="info">登陆失败原因字符串</param>
        public void LoginFaildCallBack(string info)
        {
            Debug.Log("LoginFaildCallBack::" + info);
        }

        /// <summary>
        /// 登出成功回调
        /// </summary>
        /// <param name="info"></param>
        public void LogoutFinishCallBack(string info)
        {
            Debug.Log("LogoutFinishCallBack::" + info);
        }
        /// <summary>
        /// 登出失败回调
        /// </summary>
        /// <param name="info"></param>
        public void LogoutFaildCallBack(string info)
        {
            Debug.Log("LogoutFaildCallBack::" + info);
        }
        /// <summary>
        /// 切换账户成功回调
        /// </summary>
        /// <param name="info"></param>
        public void SwitchAccountFinishCallBack(string info)
        {
            Debug.Log("SwitchAccountFinishCallBack::" + info);
        }
        /// <summary>
        /// 切换账户失败回调
        /// </summary>
        /// <param name="info"></param>
        public void SwitchAccountFaildCallBack(string info)
        {
            Debug.Log("SwitchAccountFaildCallBack::" + info);
        }

        /// <summary>
        /// 支付成功回调
        /// </summary>
        /// <param name="info"></param>
        public void PayFinishCallBack(string info)
        {
            Debug.Log("PayFinishCallBack::" + info);
        }
        /// <summary>
        /// 支付失败回调
        /// </summary>
        /// <param name="info"></param>
        public void PayFaildCallBack(string info)
        {
            Debug.Log("PayFaildCallBack::" + info);
        }
        /// <summary>
        /// 支付取消回调
        /// </summary>
        /// <param name="info"></param>
        public void PayCancleCallBack(string info)
        {
            Debug.Log("PayCancleCallBack::" + info);
        }

        /// <summary>
        /// sdk返回用户数据接口
        /// </summary>
        /// <param name="info"></param>
        public void SdkDataTransferCallBack(string info)
        {
            Debug.Log("SdkDataTransferCallBack::" + info);
        }

        /// <summary>
        /// 接受Java传回的SDK初始化信息
        /// </summary>
        /// <param name="info"></param>
        public void SdkinfoTransfer(string info)
        {
            // Payload format is "kind|value|value...", split on '|'; an empty string is rejected
            // here, but a null one would throw at the split.
            if (string.Empty.Equals(info))
            {
                Debug.Log("sdk向unity传递数据为空");
                return;
            }
            string[] data = info.Split('|');
            // Missing fields are not checked: "location" needs at least five parts and the other
            // kinds at least two, or the indexing throws.
            switch (data[0])
            {
                case "distance":
                    // Needs an active object named "juli_text" with a Text component in the
                    // current scene, or Find returns null and this throws.
                    GameObject.Find("juli_text").GetComponent<Text>().text = "经纬距离:" + data[1];
                    Debug.Log("SDK回调unity两个经纬之间的距离为" + data[1]);
                    break;
                case "location":
                    Debug.Log("城市信息:" + data[1]);
                    Debug.Log("区域信息:" + data[2]);
                    Debug.Log("经度信息:" + data[3]);
                    Debug.Log("纬度信息:" + data[4]);
                    break;
                case "BatteryPowerInfo":
                    Debug.Log("电量更新:" + data[1]);
                    break;
                case "wifiInfo":
                    Debug.Log("网络信号:" + data[1]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取设备信息回调
        /// </summary>
        /// <param name="info">手机设备信息格式  String|String 多个参数之间以|分割  第一个参数标识手机品牌 第二个参数标识手机系统版本</param>
        public void DeviceInfoCallBack(string info)
        {
            Debug.Log("DeviceInfoCallBack::" + info);
        }

        /// <summary>
        /// 由SDK发过来的请求电量信息
        /// </summary>
        public void UtilGetBatteryPowerInfo()
        {
            string result;
            try
            {
                // Tries the Linux sysfs battery file first and hands its value on as the Android
                // answer would come; if it is empty or cannot be read, the request falls back to
                // the Android side.
                result = File.ReadAllText("/sys/class/power_supply/battery/capacity");
                if (!result.Equals(string.Empty))
                {
                    Debug.Log("unity读取到手机电量");
                    SdkinfoTransfer("BatteryPowerInfo|" + result.Trim());
                }
                else
                {
                    Debug.Log("安卓端获取手机电量");
                    // 消灭参数依赖，依赖就会导致开发和使用成本变高
                    // The bare keyword is the whole request; the answer arrives later through
                    // SdkinfoTransfer with the "BatteryPowerInfo" kind.
                    SubmitExtendData("BatteryPowerInfo");
                }
            }
            catch (System.Exception e)
            {
                Debug.Log("Failed to read battery power; " + e.Message);
                Debug.Log("安卓端获取手机电量");
                // 消灭参数依赖，依赖就会导致开发和使用成本变高
                SubmitExtendData("BatteryPowerInfo");
            }
        }
        /// <summary>
        /// 由SDK发过来的网络信息
        /// </summary>
        public void UtilGetNetinfo()
        {
            // 消灭参数依赖，依赖就会导致开发和使用成本变高
            // Sends the keyword only; the answer arrives through SdkinfoTransfer with the
            // "wifiInfo" kind.
            SubmitExtendData("wifiInfo");
        }
    }
}
