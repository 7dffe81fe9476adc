/*
 * Tests SaveSetting and IPCameraDeviceSetting against stub devices served on the test LAN. Each
 * test resets a sample with Lan.Fresh or builds a listed device with Lan.Info. It runs the save
 * inside Ui.ClosingDialogs, so the modal result dialogs close on their own and their texts are
 * captured. Afterwards it reads the stub's Settings to see what actually reached the device. The
 * camera test first drives the event-based host and login checks, then the synchronous get and set
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using Components.Definition;
using DeviceManager.Classes;
using DeviceStub;
using Xunit;

namespace DeviceManager.Tests
{
    public class SettingTests
    {
        [Fact]
        public void SaveWirelessSetting_SendsOnlyTheFieldsMarkedChanged()
        {
            // Fresh returns the stub itself, so its Settings can be read after the save.
            StubDevice stub = Lan.Fresh(0);
            // Only SSID and Channel carry a changed flag. The other fields hold different values
            // to show that unflagged fields are not sent.
            ManageWirelessSetttingValue value = new ManageWirelessSetttingValue
            {
                SSID = "Lobby guests", SSIDisChanged = true, Channel = "11", ChannelisChanged = true,
                Band = "5GHz", TxPower = "50", ClientLimit = "8", WirelessMode = "11a", Domain = "FCC",
            };

            // Without ClosingDialogs, the result dialog would block the test thread; a success
            // shows "<IP> OK".
            List<string> dialogs = Ui.ClosingDialogs(() => new SaveSetting().SaveWirelessSetting(value, Lan.Info(0)));

            Assert.Equal(new[] { "192.168.77.1 OK" }, dialogs);
            Assert.Equal("Lobby guests", stub.Settings["SSID"]);
            Assert.Equal("11", stub.Settings["Channel"]);
            // These keep the values Fresh loaded from devices.conf, not the unflagged values
            // above.
            Assert.Equal("2.4GHz", stub.Settings["Band"]);
            Assert.Equal("100", stub.Settings["TxPower"]);
            Assert.Equal("32", stub.Settings["ClientLimit"]);
            Assert.Equal("11n", stub.Settings["WirelessMode"]);
            Assert.Equal("ETSI", stub.Settings["Domain"]);
        }

        [Fact]
        public void Saves_GiveTheConnectFailedDialog_ForADeviceThatIsDownOrRefusesTheAccount()
        {
            DeviceInformation down = Lan.Info(0);
            // No stub device listens on port 8099, so the connection itself fails.
            down.HttpPort = 8099;
            DeviceInformation refused = Lan.Info(1);
            // The device refuses the wrong password, which is reported the same way as a down
            // device.
            refused.Password = "wrong";
            ManageWirelessSetttingValue value = new ManageWirelessSetttingValue { SSID = "x", SSIDisChanged = true };

            List<string> dialogs = Ui.ClosingDialogs(() =>
            {
                new SaveSetting().SaveWirelessSetting(value, down);
                // No field is flagged changed, yet the refused login still produces the failure
                // dialog.
                new SaveSetting().SaveWirelessSystemSetting(new ManageSystemSetttingValue(), refused);
            });

            Assert.Equal(new[] { "192.168.77.1 connecting failed", "192.168.77.1 connecting failed" }, dialogs);
            // Info(1) reset device 1, and the failed calls must leave its SSID at the devices.conf
            // value.
            Assert.Equal("AP-Office", Lan.Server.Devices[1].Settings["SSID"]);
        }

        [Fact]
        public void SaveWirelessSystemSetting_SendsNameAccountAndThePcTime()
        {
            StubDevice stub = Lan.Fresh(1);
            ManageSystemSetttingValue value = new ManageSystemSetttingValue
            {
                DeviceName = "Office-2", DeviceNameisChanged = true, AcountisChanged = true,
                UserAccount = new UserAccount { UserName = "boss", Password = "n3w" },
                DateTimeisChanged = true, SyncWithPC = true,
            };

            List<string> dialogs = Ui.ClosingDialogs(() => new SaveSetting().SaveWirelessSystemSetting(value, Lan.Info(1)));

            Assert.Equal(new[] { "192.168.77.1 OK" }, dialogs);
            // The device name is stored under the ServerName key.
            Assert.Equal("Office-2", stub.Settings["ServerName"]);
            Assert.Equal("boss", stub.Settings["Username"]);
            Assert.Equal("n3w", stub.Settings["Password"]);
            // Only the month-day prefix and the year from index 8 are checked, so the minute
            // within the string does not matter.
            Assert.Equal(DateTime.Now.ToString("MMdd"), stub.Settings["Time"].Substring(0, 4));
            Assert.Equal(DateTime.Now.Year.ToString(), stub.Settings["Time"].Substring(8));
        }

        [Fact]
        public void RebootFirmwareAndFactoryReset_ReachTheDevice_AndTheReturnedDeviceSaysSo()
        {
            StubDevice stub = Lan.Fresh(1);
            SaveSetting saveSetting = new SaveSetting();
            // NeedUpdate on the returned device signals success. Reboots counts exactly 1 because
            // Fresh reset it to 0.
            Assert.True(saveSetting.RebootThread(Lan.Info(1)).NeedUpdate);
            Assert.Equal(1, stub.Reboots);

            // FirmwareName must be set before UpdateFWThread, which uploads that file's bytes; the
            // stub records them exactly.
            saveSetting.FirmwareName = Path.GetTempFileName();
            File.WriteAllBytes(saveSetting.FirmwareName, new byte[] { 1, 2, 3, 250 });
            Assert.True(saveSetting.UpdateFWThread(Lan.Info(1)).NeedUpdate);
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, stub.Firmware);
            File.Delete(saveSetting.FirmwareName);

            // The SSID is changed first so that the reset can be seen restoring the devices.conf
            // settings.
            stub.Settings["SSID"] = "changed";
            DeviceInformation reset = saveSetting.ResetFactoryThread(Lan.Info(1));
            Assert.True(reset.NeedUpdate);
            // The returned device carries the password the device holds after the reset.
            Assert.Equal("aldatec", reset.Password);
            Assert.Equal("aldatec", stub.Settings["Password"]);
            Assert.Equal("AP-Office", stub.Settings["SSID"]);

            DeviceInformation down = Lan.Info(1);
            down.HttpPort = 8099;
            // An unreachable device gives NeedUpdate false instead of an exception.
            Assert.False(saveSetting.RebootThread(down).NeedUpdate);
            Assert.False(saveSetting.ResetFactoryThread(down).NeedUpdate);
        }

        [Fact]
        public void CameraSetting_TestsTheHost_LogsIn_TakesASnapshot_AndGetsAndSetsTheNetwork()
        {
            StubDevice stub = Lan.Fresh(0);
            IPCameraDeviceSetting camera = new IPCameraDeviceSetting(Lan.AutoIP, "8081", "admin", "aldatec");
            List<IPCameraDeviceSettingEventArgs> events = new List<IPCameraDeviceSettingEventArgs>();
            // Events may arrive on another thread, so the list is locked.
            camera.OnIPCameraDeviceSettingEvent += (sender, e) => { lock (events) events.Add(e); };

            camera.TestingHost();
            camera.LoginInformation(IPCameraDeviceSetting.ActionType.Get);
            // WaitFor pumps the message loop until two events have arrived. The 300 ms pause lets
            // any extra event arrive, so the count of 2 proves there was no third.
            Ui.WaitFor(() => events.Count >= 2);
            Thread.Sleep(300);
            Assert.Equal(IPCameraDeviceSettingEventArgs.TYPE.OK, events[0].Type);
            Assert.Equal(2, events.Count);
            Assert.Equal(IPCameraDeviceSettingEventArgs.TYPE.Login, events[1].Type);
            Assert.Equal("AP-Lobby", events[1].DeviceName);
            Assert.Equal("AldaTec N.TOP", events[1].ModelName);

            using (Bitmap snapshot = camera.GetSnapshot())
            {
                Assert.Equal(64, snapshot.Width);
            }

            // Each Set call returns the value the device holds afterwards, and the following Get
            // pairs start from the devices.conf network values.
            Assert.Equal("DHCP", camera.GetNetworkType());
            Assert.Equal("Static IP", camera.SetNetworkType("Static IP"));
            Assert.Equal("192.168.77.1", camera.GetNetworkIPAdress());
            Assert.Equal("192.168.77.20", camera.SetNetworkIPAdress("192.168.77.20"));
            Assert.Equal("255.255.255.0", camera.GetNetworkSubnetMask());
            Assert.Equal("255.255.0.0", camera.SetNetworkSubnetMask("255.255.0.0"));
            Assert.Equal("192.168.77.254", camera.GetNetworkGateway());
            Assert.Equal("192.168.77.253", camera.SetNetworkGateway("192.168.77.253"));
            Assert.Equal("8081", camera.GetNetworkHTTPPort());
            Assert.Equal("8088", camera.SetNetworkHTTPPort("8088"));
            Assert.Equal("554", camera.GetNetworkRTSPPort());
            Assert.Equal("8554", camera.SetNetworkRTSPPort("8554"));
            Assert.False(camera.GetNetworkUPnP());
            Assert.True(camera.SetNetworkUPnP("yes"));
            Assert.Equal("Lobby-Cam", camera.SetSystemDeviceName("Lobby-Cam"));
            Assert.Equal("Lobby-Cam", camera.GetSystemDeviceName());
            // Setting "Static IP" is stored on the device as this BootProto value.
            Assert.Equal("static_ipv4_ipv6", stub.Settings["BootProto"]);

            // UpdateInfromation swaps the credentials on the same object. A refused login then
            // gives a null snapshot and an empty model name rather than throwing.
            camera.UpdateInfromation(Lan.AutoIP, "8081", "admin", "wrong");
            Assert.Null(camera.GetSnapshot());
            Assert.Equal("", camera.GetSystemModelName());
            // No stub answers at this link-local address, so TestingHost raises a third event of
            // type Failed.
            camera.UpdateInfromation("169.254.77.99", "8081", "admin", "aldatec");
            camera.TestingHost();
            Assert.Equal(IPCameraDeviceSettingEventArgs.TYPE.Failed, events[2].Type);
            Assert.Equal("Host information error.", events[2].Message);
        }
    }
}
