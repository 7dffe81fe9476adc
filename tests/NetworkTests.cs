/*
 * Tests the network helpers without the UI. DeviceMonitor's ping pass must raise one status event
 * per device that has an automatic IP, and AutoIP must add and remove a link-local address and
 * compute network and broadcast addresses. BroadcastCenter must reload only subscribed Customers
 * from the saved XML, and only on an "UpdateData" notification.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Components;
using Components.Definition;
using DeviceManager.Classes;
using DeviceManager.Panels;
using Xunit;

namespace DeviceManager.Tests
{
    public class NetworkTests
    {
        [Fact]
        public void DoPingThread_SetsActiveForEachDeviceWithAnAutoIP_ThroughOneEventEach()
        {
            Devices list = new Devices();
            list.APList.Add(Lan.Info(0));
            list.APList.Add(new DeviceInformation { MAC = "00-00-00-00-00-99", Auto_IP = "169.254.77.99" });
            list.APList.Add(new DeviceInformation { MAC = "00-00-00-00-00-98" });
            DeviceMonitor monitor = new DeviceMonitor(list);
            List<ManageWirelessSetupPanelEventArgs> events = new List<ManageWirelessSetupPanelEventArgs>();
            // Two signals are expected, one for each device with an Auto_IP. The third device has
            // none and must raise nothing, which the count below checks.
            CountdownEvent done = new CountdownEvent(2);
            monitor.DeviceMonitorPanelEvent += (sender, e) => { events.Add(e); done.Signal(); };

            monitor.DoPingThread();

            Assert.True(done.Wait(20000));
            // The short sleep after both signals gives any extra, unexpected event time to arrive
            // before the count is asserted.
            Thread.Sleep(200);
            Assert.Equal(2, events.Count);
            // Events are expected in APList order: stub device 0 first, then the second address,
            // which gives false.
            Assert.Equal("00-1A-2B-3C-4D-01", events[0].MAC);
            Assert.True(events[0].Status);
            Assert.Equal("00-00-00-00-00-99", events[1].MAC);
            Assert.False(events[1].Status);
        }

        [Fact]
        public void AddAutoIP_AddsALinkLocalAddressThroughTheIpHelper_AndDeleteRemovesItOnce()
        {
            AutoIP autoIP = new AutoIP();
            Assert.Equal("192.168.77.1", AutoIP.localIPAddress());
            Assert.True(autoIP.getIfIndex() >= 0);
            // 0 means success for the add and for the first delete. The second delete returns 1
            // because the address is already gone.
            Assert.Equal(0u, autoIP.addAutoIP());
            Assert.Equal(0u, autoIP.DeleteIpAddressToInterface());
            Assert.Equal(1u, autoIP.DeleteIpAddressToInterface());
        }

        [Fact]
        public void AddressHelpers_ComputeNetworkBroadcastAndSubnet()
        {
            AutoIP autoIP = new AutoIP();
            IPAddress mask = IPAddress.Parse("255.255.0.0");
            Assert.Equal(IPAddress.Parse("169.254.255.255"), autoIP.GetBroadcastAddress(IPAddress.Parse("169.254.3.4"), mask));
            Assert.Equal(IPAddress.Parse("169.254.0.0"), autoIP.GetNetworkAddress(IPAddress.Parse("169.254.3.4"), mask));
            Assert.True(autoIP.IsInSameSubnet(IPAddress.Parse("169.254.200.1"), IPAddress.Parse("169.254.3.4"), mask));
            Assert.False(autoIP.IsInSameSubnet(IPAddress.Parse("169.253.3.4"), IPAddress.Parse("169.254.3.4"), mask));
            Assert.Equal(IPAddress.Broadcast, autoIP.GetBroadcastAddress(IPAddress.IPv6Loopback, mask));
            // 200 samples check that every random address avoids third octets 0 and 254 to 255 and
            // a last octet of 255.
            for (int i = 0; i < 200; i++)
            {
                byte[] random = IPAddress.Parse(autoIP.GetRandomIp()).GetAddressBytes();
                Assert.True(random[0] == 169 && random[1] == 254 && random[2] >= 1 && random[2] <= 253 && random[3] <= 254);
            }
        }

        [Fact]
        public void SendNotification_UpdateData_ReloadsEachSubscribedCustomerFromTheXml()
        {
            File.Delete(XmlParser.FileName);
            Devices empty = new Devices();
            // Customer takes the Devices by ref. With no XML file, updateDeviceInfo leaves that
            // same instance in place, which Assert.Same checks.
            Customer subscribed = new Customer(ref empty, "Access");
            Customer unsubscribed = new Customer(ref empty, "Security");
            subscribed.updateDeviceInfo();
            Assert.Same(empty, subscribed.getDeviceList());

            Devices saved = new Devices();
            saved.APList.Add(Lan.Info(1));
            XmlParser.SaveDeviceData(saved);
            BroadcastCenter center = new BroadcastCenter();
            center.SubscribeNotification(subscribed);
            center.SubscribeNotification(unsubscribed);
            // unsubscribed is added and then removed, so it must not reload on any notification.
            center.UnsubscribeNotification(unsubscribed);

            // A notification other than "UpdateData" must not reload, so the list stays empty.
            center.SendNotification("Other");
            Assert.Empty(subscribed.getDeviceList().APList);
            center.SendNotification("UpdateData");
            Assert.Equal("00-1A-2B-3C-4D-02", subscribed.getDeviceList().APList[0].MAC);
            // The port read back must be 8082, which shows HttpPort survives the save and the
            // reload.
            Assert.Equal(8082, subscribed.getDeviceList().APList[0].HttpPort);
            Assert.Empty(unsubscribed.getDeviceList().APList);
            File.Delete(XmlParser.FileName);
        }
    }
}
