/*
 * Tests send requests to the SDK bridge with the sdk command and messages from the Android side
 * with send, then check the last recorded Android call, the on-screen text and the printed output.
 * No request reaches the Android side until StartInitSDK has run.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The SDK bridge, through the example's sdk and send commands.
/// </summary>
public class SdkTests : EngineTest
{
    [Fact]
    public void RequestsAreDroppedBeforeStartThenForwardedUnderTheirNames()
    {
        Host.Start(1280);
        Run("sdk GetSdkInfo early");
        Assert.Empty(AndroidJavaObject.calls);
        Run("sdk StartInitSDK init");
        // Starting adds the handle component to AndroidSdkListener and forwards the request as
        // StartInitSDK(init).
        Assert.NotNull(Find("AndroidSdkListener").GetComponent<SdkManager.SdkHandle.Base.SdkBaseHandle>());
        Assert.Equal("StartInitSDK(init)", AndroidJavaObject.calls[^1]);
        foreach (string request in new[] { "GetSdkInfo", "GetChannelName", "LoginAccount", "LogoutAccount", "SwitchAccount", "ExitGame", "Purchase", "GetDeviceInfo", "SubmitExtendData" })
        {
            // Each request is forwarded as its name with its argument in parentheses.
            Run("sdk " + request + " info-" + request);
            Assert.Equal(request + "(info-" + request + ")", AndroidJavaObject.calls[^1]);
        }
    }

    [Fact]
    public void AndroidMessagesReachTheBridgeAndAnEmptyOneIsRejected()
    {
        Host.Start(1280);
        // A distance message, its fields split by "|", sets juli_text to its label and 12.5.
        Run("sdk StartInitSDK init", "send AndroidSdkListener SdkinfoTransfer distance|12.5");
        Assert.Equal("经纬距离:12.5", TextAt("juli_text").text);
        // For a location message the last field, 30.2, is printed with its label.
        Run("send AndroidSdkListener SdkinfoTransfer location|city|area|120.1|30.2");
        Assert.Contains("纬度信息:30.2", Output);
        // An empty message is rejected with a printed error and leaves the distance text as it
        // was.
        Run("send AndroidSdkListener SdkinfoTransfer");
        Assert.Contains("sdk向unity传递数据为空", Output);
        Assert.Equal("经纬距离:12.5", TextAt("juli_text").text);
    }

    [Fact]
    public void BatteryAndNetworkAreAskedOfTheAndroidSide()
    {
        Host.Start(1280);
        Run("sdk StartInitSDK init", "sdk UtilGetNetinfo");
        Assert.Equal("SubmitExtendData(wifiInfo)", AndroidJavaObject.calls[^1]);
        Run("sdk UtilGetBatteryPowerInfo");
        // Where the battery file can be read there is nothing to ask.
        bool readable = File.Exists("/sys/class/power_supply/battery/capacity");
        // The assertion holds whether or not that file exists on the machine running the test.
        Assert.Equal(!readable, AndroidJavaObject.calls[^1] == "SubmitExtendData(BatteryPowerInfo)");
    }
}
