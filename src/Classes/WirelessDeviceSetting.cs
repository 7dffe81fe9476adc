/*
 * Keeps one access point's address, port and account, and turns each get or set into an HTTP
 * request against the device's param.cgi. Every call ends in SendRequest, which builds the URL
 * from Host and m_Port and answers Basic challenges with the stored account. GetValue and SetValue
 * build list and update queries for one group and name. The list methods parse "Access=" lines
 * from the reply. The account setters replace the stored credentials once the device echoes the
 * new value, so the order of calls matters. The maintenance calls report success only as "a reply
 * came back", while TestingHost reports through an event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Components.Definition;

namespace DeviceManager.Classes
{
    /// <summary>
    /// Reads and writes access point settings through the param.cgi web interface with Basic credentials.
    /// The device is reached at Auto_IP when that is set, else at IP. Every call blocks on the network.
    /// </summary>
    class WirelessDeviceSetting
    {
        /// <summary>
        /// One allow or reject entry, built from a reply line "Access=name,mac": Name is the text
        /// before the comma, MAC the text after it.
        /// </summary>
        public struct AccessInformation
        {
            public string Name;
            public string MAC;
        }

        public delegate void WirelessDeviceSettingEventHandler(object sender, WirelessDeviceSettingEventArgs e);
        /// <summary>
        /// Only TestingHost raises this event; with no subscriber its result is simply dropped.
        /// </summary>
        public event WirelessDeviceSettingEventHandler OnWirelessDeviceSettingEvent;

        private const string ParamCgi = "cgi/admin/param.cgi";
        private string m_IP;
        /// <summary>
        /// When non-empty, this is used instead of m_IP for every connection (see Host).
        /// </summary>
        private string m_AutoIP;
        private string m_Port;
        /// <summary>
        /// m_Username and m_Password can be replaced by SetSystemUsername and SetSystemPassword
        /// after the device accepts a change.
        /// </summary>
        private string m_Username;
        private string m_Password;

        public WirelessDeviceSetting(string ip, string autoIp, string port, string username, string password)
        {
            UpdateInfromation(ip, autoIp, port, username, password);
        }

        /// <summary>
        /// Replaces all five values without checking them; the next request or test uses them, and
        /// a bad value only shows up then, as a null reply or a Failed event.
        /// </summary>
        public void UpdateInfromation(string ip, string autoIp, string port, string username, string password)
        {
            m_IP = ip;
            m_AutoIP = autoIp;
            m_Port = port;
            m_Username = username;
            m_Password = password;
        }

        private string Host
        {
            get { return string.IsNullOrEmpty(m_AutoIP) ? m_IP : m_AutoIP; }
        }

        /// <summary>
        /// Makes a plain TCP connect to the host and port, then reports OK or Failed through the event.
        /// </summary>
        public void TestingHost()
        {
            WirelessDeviceSettingEventArgs.TYPE type = WirelessDeviceSettingEventArgs.TYPE.OK;
            string msg = "OK";
            // IPv4 stream socket, so Host must parse as an IPv4 literal; IPAddress.Parse throws on
            // a host name, and that lands in the catch as Failed.
            Socket clienSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                // Any exception from parsing the host, converting the port or connecting gives the
                // same Failed message.
                clienSocket.Connect(new IPEndPoint(IPAddress.Parse(Host), Convert.ToInt32(m_Port)));
            }
            catch (Exception)
            {
                type = WirelessDeviceSettingEventArgs.TYPE.Failed;
                msg = "Host information error.";
            }
            // The catch swallows the exception, so the socket is closed on both paths before the
            // event is raised.
            clienSocket.Close();

            if (OnWirelessDeviceSettingEvent != null)
            {
                OnWirelessDeviceSettingEvent(this, new WirelessDeviceSettingEventArgs(type, msg));
            }
        }

        /// <summary>
        /// True only when the device answers a request made with the stored credentials.
        /// </summary>
        public bool testHostBeforeSave()
        {
            // Any reply counts, even one without a ServerName line. A wrong account makes
            // GetResponse throw on the error status, so SendRequest returns null and this returns
            // false.
            return SendRequest(ParamCgi + "?action=list&group=System.Info&name=ServerName", null) != null;
        }

        #region HTTP Request
        /// <summary>
        /// GET, or POST of body when it is not null. Returns the reply, or null on any failure.
        /// </summary>
        private string SendRequest(string path, byte[] body)
        {
            Uri address = new Uri(string.Format("http://{0}:{1}/{2}", Host, m_Port, path));
            CredentialCache credCache = new CredentialCache();
            // The cache answers a Basic challenge for this exact address with the stored account,
            // so a change of m_Username or m_Password takes effect on the next request.
            credCache.Add(address, "Basic", new NetworkCredential(m_Username, m_Password));
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
                //default: 3 second
                request.Timeout = 3000;
                request.Credentials = credCache;
                // With a null body the request stays a GET, the default method.
                if (body != null)
                {
                    request.Method = "POST";
                    request.ContentType = "application/octet-stream";
                    // ContentLength is set before the stream is opened, and exactly body.Length
                    // bytes are written to match it.
                    request.ContentLength = body.Length;
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(body, 0, body.Length);
                    }
                }
                // GetResponse throws for error statuses such as 401 or 404, so those also end in
                // the catch and give null.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader readFrom = new StreamReader(response.GetResponseStream()))
                {
                    return readFrom.ReadToEnd();
                }
            }
            catch (Exception)
            {
                // Timeouts, refused connections, failed authentication and error statuses all
                // become null, and callers cannot tell them apart.
                return null;
            }
        }

        private string GetValue(string group, string name)
        {
            // A failed request becomes an empty string, so RejustRequestValue always gets a string
            // together with the "name=" prefix it looks for.
            string result = SendRequest(string.Format("{0}?action=list&group={1}&name={2}", ParamCgi, group, name), null);
            return IPCameraDeviceSetting.RejustRequestValue(result ?? string.Empty, name + "=");
        }

        /// <summary>
        /// Sends the value and returns what the device holds after the call.
        /// </summary>
        private string SetValue(string group, string name, string value)
        {
            // Only the value is escaped, and null becomes empty; for example "My AP" is sent as
            // "My%20AP". Group and name go into the query as given.
            string result = SendRequest(string.Format("{0}?action=update&group={1}&{2}={3}", ParamCgi, group, name, Uri.EscapeDataString(value ?? string.Empty)), null);
            return IPCameraDeviceSetting.RejustRequestValue(result ?? string.Empty, name + "=");
        }
        #endregion

        #region Access Control
        public string GetAccessControlMode()
        {
            return GetValue("AccessControl", "AccessMode");
        }

        public string SetAccessControlMode(string set)
        {
            return SetValue("AccessControl", "AccessMode", set);
        }

        /// <summary>
        /// Sends one list action and reads the reply's "Access=name,mac" lines, the device's list after the call.
        /// </summary>
        private List<AccessInformation> AccessListAction(string action, string group, string name, string mac)
        {
            string path = string.Format("{0}?action={1}&group={2}", ParamCgi, action, group);
            // Name and MAC are sent only when mac is non-null, so list calls, which pass nulls,
            // send the bare action; a null name with a MAC sends an empty Name.
            if (mac != null)
            {
                path += "&Name=" + Uri.EscapeDataString(name ?? string.Empty) + "&MAC=" + Uri.EscapeDataString(mac);
            }
            List<AccessInformation> list = new List<AccessInformation>();
            string result = SendRequest(path, null) ?? string.Empty;
            // Splitting on both CR and LF and dropping empty entries handles CRLF and LF replies
            // alike.
            foreach (string line in result.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // For "Access=Lobby,AA" this gives ["Lobby","AA"]. A name that contains a comma
                // gives three fields, and the line is skipped.
                string[] fields = line.Replace("Access=", "").Split(',');
                if (line.StartsWith("Access=") && fields.Length == 2)
                {
                    AccessInformation data = new AccessInformation();
                    data.Name = fields[0];
                    data.MAC = fields[1];
                    list.Add(data);
                }
            }
            // A failed request also yields an empty list, so it looks the same as a device with no
            // entries.
            return list;
        }

        public List<AccessInformation> GetAccessAllowList()
        {
            return AccessListAction("list", "AccessAllow", null, null);
        }

        public List<AccessInformation> GetAccessRejectList()
        {
            return AccessListAction("list", "AccessReject", null, null);
        }

        /// <summary>
        /// Add and remove return the device's list after the call, so a caller can check whether
        /// the entry is now present or gone.
        /// </summary>
        public List<AccessInformation> AddAccessAllowList(string name, string mac)
        {
            return AccessListAction("add", "AccessAllow", name, mac);
        }

        public List<AccessInformation> DeleteAccessAllowList(string name, string mac)
        {
            return AccessListAction("remove", "AccessAllow", name, mac);
        }

        public List<AccessInformation> AddAccessRejectList(string name, string mac)
        {
            return AccessListAction("add", "AccessReject", name, mac);
        }

        public List<AccessInformation> DeleteAccessRejectList(string name, string mac)
        {
            return AccessListAction("remove", "AccessReject", name, mac);
        }
        #endregion

        #region Wireless
        public string SetWirelessMode(string set)
        {
            return SetValue("Wireless", "WirelessMode", set);
        }

        public string SetWirelessBand(string set)
        {
            return SetValue("Wireless", "Band", set);
        }

        public string SetWirelessDomain(string set)
        {
            return SetValue("Wireless", "Domain", set);
        }

        public string SetWirelessSSID(string set)
        {
            return SetValue("Wireless", "SSID", set);
        }

        public string SetWirelessChannelNumber(string set)
        {
            return SetValue("Wireless", "Channel", set);
        }

        public string SetTXPower(string set)
        {
            return SetValue("Wireless", "TxPower", set);
        }

        public string SetWirelessClientLimit(string set)
        {
            return SetValue("Wireless", "ClientLimit", set);
        }
        #endregion

        #region Security
        public string SetSecurityEncryptionType(string set)
        {
            return SetValue("Wireless.Security", "Encryption", set);
        }

        public string SetSecurityWeplen(string set)
        {
            return SetValue("Wireless.Security", "WepLength", set);
        }

        public string SetSecurityWepKeyType(string set)
        {
            return SetValue("Wireless.Security", "WepKeyType", set);
        }

        public string SetSecurityEncryptionWepKey1(string set)
        {
            return SetValue("Wireless.Security", "WepKey1", set);
        }

        public string SetSecurityPresharekeyFormat(string set)
        {
            return SetValue("Wireless.Security", "PskFormat", set);
        }

        public string GetSecurityPresharekeyFormat()
        {
            return GetValue("Wireless.Security", "PskFormat");
        }

        public string SetSecurityWPA2Cipher(string set)
        {
            return SetValue("Wireless.Security", "WPA2Cipher", set);
        }

        public string SetSecurityEncryptionKey(string set)
        {
            return SetValue("Wireless.Security", "PskKey", set);
        }

        /// <summary>
        /// Reads the encryption and the settings of that encryption: key length, format and key for WEP,
        /// format, cipher and key for WPA.
        /// </summary>
        public ManageSecuritySetttingValue GetWirelessSecurity(DeviceModel model)
        {
            ManageSecuritySetttingValue value = new ManageSecuritySetttingValue();
            value.Encryption = GetValue("Wireless.Security", "Encryption");
            // Encryption is compared exactly with "WEP" or "WPA". Any other value, including the
            // result of a failed read, leaves the key fields null. Each GetValue is a separate
            // request, so this makes up to four round trips.
            if (value.Encryption == "WEP")
            {
                value.KeyLen = GetValue("Wireless.Security", "WepLength");
                value.KeyFormat = GetValue("Wireless.Security", "WepKeyType");
                value.PreShareKey = GetValue("Wireless.Security", "WepKey1");
            }
            else if (value.Encryption == "WPA")
            {
                value.KeyFormat = GetValue("Wireless.Security", "PskFormat");
                value.WPA2CipherSuite = GetValue("Wireless.Security", "WPA2Cipher");
                value.PreShareKey = GetValue("Wireless.Security", "PskKey");
            }
            return value;
        }

        public bool SetSystemUPnPEnable(bool set)
        {
            // True only when the device echoes "yes"; a failed request or a "no" both give false.
            return SetValue("Network.UPnP", "Enabled", set ? "yes" : "no") == "yes";
        }
        #endregion

        #region System
        public string SetSystemDeviceName(string set)
        {
            return SetValue("System.Info", "ServerName", set);
        }

        /// <summary>
        /// Once the device takes the new user name, the following requests are made with it.
        /// </summary>
        public string SetSystemUsername(string set)
        {
            string result = SetValue("System.Account", "Username", set);
            // The stored name changes only when the device echoes exactly the sent value. After
            // that, SetSystemPassword and every later call authenticate with the new name.
            if (result == set)
            {
                m_Username = set;
            }
            return result;
        }

        /// <summary>
        /// Once the device takes the new password, the following requests are made with it.
        /// </summary>
        public string SetSystemPassword(string set)
        {
            string result = SetValue("System.Account", "Password", set);
            if (result == set)
            {
                m_Password = set;
            }
            return result;
        }

        /// <summary>
        /// The time is given as MMddHHmmyyyy.
        /// </summary>
        public string SetSystemTime(string set)
        {
            return SetValue("System.Time", "Time", set);
        }
        #endregion

        #region Maintenance
        public void Reboot(ref DeviceInformation device, ref bool accepted)
        {
            // Only whether the reboot request got a reply decides accepted; device is not read or
            // changed.
            accepted = SendRequest("cgi/admin/reboot.cgi", null) != null;
        }

        /// <summary>
        /// Uploads the bytes of the firmware file.
        /// </summary>
        public void UpdateFirmware(string file, ref DeviceInformation device, ref bool accepted)
        {
            // A missing file short-circuits to false without any request. Otherwise the whole file
            // is read into memory and posted as an octet-stream body.
            accepted = File.Exists(file) && SendRequest("cgi/admin/upgrade.cgi", File.ReadAllBytes(file)) != null;
        }

        /// <summary>
        /// After a reset the device's account is back to the defaults that the search uses.
        /// </summary>
        public void Revert2FactorySetting(ref DeviceInformation device)
        {
            // NeedUpdate becomes the reset's acceptance flag. Only on success are the record's
            // Username and Password overwritten with the default account.
            device.NeedUpdate = SendRequest("cgi/admin/reset.cgi", null) != null;
            if (device.NeedUpdate)
            {
                device.Username = "admin";
                device.Password = "aldatec";
            }
        }
        #endregion
    }
}
