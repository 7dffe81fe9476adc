/*
 * Tests DeviceSearcher against the shared test LAN, checking which devices each search reports and
 * what fields it fills. Each test first resets a sample device with Lan.Fresh and then starts a
 * search through Collect. Collect turns the event-driven search into a list plus a finished flag.
 * The last two tests call the MAC lookup and the name rewriting directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Components.Definition;
using DeviceManager.Classes;
using Xunit;

namespace DeviceManager.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// The handler is attached before search() runs so that no event raised during the call is
        /// missed; Device events fill the list, and any other event type marks the end of the
        /// search.
        /// </summary>
        private static List<DeviceInformation> Collect(DeviceSearcher searcher, ThreadStart search, out bool finished)
        {
            List<DeviceInformation> found = new List<DeviceInformation>();
            ManualResetEvent done = new ManualResetEvent(false);
            searcher.OnSearchEvent += (sender, e) =>
            {
                // The lock keeps the list consistent if the searcher raises events on more than
                // one thread.
                lock (found)
                {
                    if (e.Type == SearchEventArgs.TYPE.Device) found.Add(e.Device);
                    else done.Set();
                }
            };
            search();
            // If no end event arrives within 15000 ms, finished is false. The list is still
            // returned, so the test asserts finished before it trusts the list.
            finished = done.WaitOne(15000);
            return found;
        }

        [Fact]
        public void Search_ListsEachSampleDeviceWithItsFields_AndDropsTheOthers()
        {
            // Fresh(0) restores the devices.conf settings, so values changed by other tests cannot
            // leak into the expected username and password.
            Lan.Fresh(0);
            DeviceSearcher searcher = new DeviceSearcher();
            bool finished;
            List<DeviceInformation> found = Collect(searcher, searcher.Search, out finished);

            Assert.True(finished);
            // Distinct lets a device be reported more than once. Only the two devices.conf MACs
            // may remain, so the gateway, recorder, CamPro and other-brand stubs (4D-11 to 4D-14)
            // must all be dropped.
            Assert.Equal(new[] { "00-1A-2B-3C-4D-01", "00-1A-2B-3C-4D-02" }, found.Select(d => d.MAC).Distinct().OrderBy(m => m));
            DeviceInformation lobby = found.First(d => d.MAC == "00-1A-2B-3C-4D-01");
            Assert.Equal("192.168.77.1", lobby.IP);
            Assert.Equal(Lan.AutoIP, lobby.Auto_IP);
            Assert.Equal(8081, lobby.HttpPort);
            Assert.Equal("AldaTec N.TOP", lobby.ModelName);
            Assert.Equal("AP-Lobby", lobby.DeviceName);
            Assert.Equal("Lobby access point", lobby.Title);
            Assert.Equal("admin", lobby.Username);
            Assert.Equal("aldatec", lobby.Password);
            Assert.Equal(DeviceType.Camera, lobby.Type);
            Assert.Equal("office22", found.First(d => d.MAC == "00-1A-2B-3C-4D-02").Password);
        }

        [Fact]
        public void SearchByUpnp_ReportsTheBrandDevices_AndSkipsGatewaysRecordersAndCamPro()
        {
            Lan.Fresh(1);
            DeviceSearcher searcher = new DeviceSearcher();
            bool finished;
            List<DeviceInformation> found = Collect(searcher, searcher.SearchByUpnp, out finished);

            Assert.True(finished);
            // There is no Distinct here, so the UPnP search must report each kept device exactly
            // once.
            Assert.Equal(new[] { "00-1A-2B-3C-4D-01", "00-1A-2B-3C-4D-02" }, found.Select(d => d.MAC).OrderBy(m => m));
            DeviceInformation office = found.First(d => d.MAC == "00-1A-2B-3C-4D-02");
            // The office device comes back as Recorder from UPnP, yet the stub at 4D-12 with its
            // own type code is still skipped.
            Assert.Equal(DeviceType.Recorder, office.Type);
            Assert.Equal("192.168.77.1", office.IP);
            Assert.Equal(8082, office.HttpPort);
            Assert.Equal("Office access point", office.Title);
        }

        [Fact]
        public void SearchByIPNCwithDeviceIP_FillsTheAddressesOfThatMac_OrGivesNull()
        {
            Lan.Fresh(1);
            // A lower-case MAC still matches the upper-case stub MAC, so the lookup ignores case.
            DeviceInformation device = new DeviceInformation { MAC = "00-1a-2b-3c-4d-02" };
            // The auto IP is returned, and through ref both IP and Auto_IP are written into the
            // caller's object.
            Assert.Equal(Lan.AutoIP, new DeviceSearcher().SearchByIPNCwithDeviceIP(ref device));
            Assert.Equal("192.168.77.1", device.IP);
            Assert.Equal(Lan.AutoIP, device.Auto_IP);

            DeviceInformation absent = new DeviceInformation { MAC = "00-1A-2B-3C-4D-99" };
            // An unknown MAC gives null and leaves the IP unset.
            Assert.Null(new DeviceSearcher().SearchByIPNCwithDeviceIP(ref absent));
            Assert.Null(absent.IP);
        }

        [Fact]
        public void SpecialReplaceName_MapsTruncatedNames_AndOnlyReplacesTheOldBrandElsewhere()
        {
            DeviceSearcher searcher = new DeviceSearcher();
            // Truncated model names are completed to full names, and the brand's spelling differs
            // between the results. A name with no full-name entry only has the old brand replaced,
            // other names pass unchanged, and null stays null.
            Assert.Equal("AldaTec BU-3026-IVS", searcher.SpecialReplaceName("Aldatec BU-3026-"));
            Assert.Equal("AldaTec POE-2600HD", searcher.SpecialReplaceName("AirCam POE-2600"));
            Assert.Equal("Aldatec OD-2060HD", searcher.SpecialReplaceName("AirCam OD-2060H"));
            Assert.Equal("Aldatec POE-200", searcher.SpecialReplaceName("AirCam POE-200"));
            Assert.Equal("Lobby", searcher.SpecialReplaceName("Lobby"));
            Assert.Null(searcher.SpecialReplaceName(null));
        }
    }
}
