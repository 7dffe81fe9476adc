// Stand-in for one device on the LAN (an access point with a camera's web interface). It keeps its
// settings in memory and changes them when they are set; it is not the device's firmware.
using System;
using System.Collections.Generic;

namespace DeviceStub
{
    public class StubDevice
    {
        public string MAC, Model, Name, IP, Brand, Title, UpnpType;
        public int Port;
        /// <summary>Written at offset 20 of the probe reply; 0x3035 marks a recorder.</summary>
        public ushort TypeCode = 1;
        public Dictionary<string, string> Settings;
        public Dictionary<string, List<KeyValuePair<string, string>>> AccessLists;
        public int Reboots, Resets;
        public byte[] Firmware;

        /// <summary>
        /// Reads a line of devices.conf: MAC|model|device name|IP|HTTP port|user|password|brand|title|UPnP device type.
        /// </summary>
        public static StubDevice Parse(string line)
        {
            string[] f = line.Split('|');
            StubDevice device = new StubDevice { MAC = f[0], Model = f[1], Name = f[2], IP = f[3], Port = int.Parse(f[4]), Brand = f[7], Title = f[8], UpnpType = f[9] };
            device.Reset(f[5], f[6]);
            return device;
        }

        /// <summary>
        /// Back to the factory settings with the given account.
        /// </summary>
        public void Reset(string user, string password)
        {
            Settings = new Dictionary<string, string>
            {
                { "Username", user }, { "Password", password }, { "ServerName", Name }, { "ModelName", Model },
                { "AccessMode", "Disable" }, { "WirelessMode", "11n" }, { "Band", "2.4GHz" }, { "Domain", "ETSI" },
                { "SSID", Name }, { "Channel", "6" }, { "TxPower", "100" }, { "ClientLimit", "32" },
                { "Encryption", "Disable" }, { "WepLength", "64bit" }, { "WepKeyType", "ASCII" }, { "WepKey1", "" },
                { "PskFormat", "Passphrase" }, { "WPA2Cipher", "AES" }, { "PskKey", "" }, { "Enabled", "no" }, { "Time", "" },
                { "BootProto", "dhcp_ipv4_ipv6" }, { "IPAddress", IP }, { "SubnetMask", "255.255.255.0" },
                { "DefaultRouter", "192.168.77.254" }, { "HTTPPort", Port.ToString() }, { "RTSPPort", "554" },
            };
            AccessLists = new Dictionary<string, List<KeyValuePair<string, string>>>
            {
                { "AccessAllow", new List<KeyValuePair<string, string>>() },
                { "AccessReject", new List<KeyValuePair<string, string>>() },
            };
        }
    }
}
