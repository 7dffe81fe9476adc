/*
 * Talks to an IP camera over its HTTP CGI interface: it reads and writes device name, model name,
 * network addressing, ports and UPnP, and fetches a JPEG snapshot. The connection details sit in
 * four string fields that the constructor sets and UpdateInfromation replaces, and every request
 * builds its URL and Basic credentials from them at the moment of the call. Each getter and setter
 * sends one request through GetSetConfigSetting and then passes the raw reply text to
 * RejustRequestValue, which cuts out the text after a "Name=" marker. TestingHost and
 * LoginInformation report through OnIPCameraDeviceSettingEvent instead of a return value. The
 * login read runs on two background threads, so its event is raised on a worker thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.Cache;
using System.Threading;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceManager.Classes
{
    /// <summary>
    /// Holds one camera's connection details. Changing them affects every later request, because
    /// nothing is cached per request.
    /// </summary>
    class IPCameraDeviceSetting
    {
        #region ActionType
        /// <summary>
        /// Chooses read or write for LoginInformation; only Get starts any work.
        /// </summary>
        public enum ActionType
        {
            Get, Set
        }
        #endregion

        #region Delegate
        public delegate void IPCameraDeviceSettingEventHandler(object sender, IPCameraDeviceSettingEventArgs e);
        #endregion

        #region EventHandler
        /// <summary>
        /// Raised by TestingHost with OK or Failed and by the login reads with Login. The Login
        /// raise runs on a worker thread, so handlers that touch WinForms controls are called off
        /// the UI thread.
        /// </summary>
        public event IPCameraDeviceSettingEventHandler OnIPCameraDeviceSettingEvent;
        #endregion
        
        #region Private Data Member
        private string m_IP;
        /// <summary>
        /// Kept as text: only TestingHost converts it to a number, and the HTTP methods insert it
        /// into URLs unchanged.
        /// </summary>
        private string m_Port;
        private string m_Username;
        private string m_Password;
        /// <summary>
        /// Countdown of login reads still running; LoginInformation sets it to 2, and each read
        /// thread decrements it.
        /// </summary>
        private int m_LoginCounting;
        /// <summary>
        /// Last name read from or sent to the device; written by worker threads.
        /// </summary>
        private string m_DeviceName;
        private string m_ModelName;
        #endregion
        #region Constructor
        public IPCameraDeviceSetting(string ip, string port, string username, string password)
        {
            m_IP = ip;
            m_Port = port;
            m_Username = username;
            m_Password = password;
        }
        #endregion
        #region Public Function
       
        /// <summary>
        /// Replaces all four details without testing them; the next request uses the new values.
        /// </summary>
        public void UpdateInfromation(string ip, string port, string username, string password)
        {
            m_IP = ip;
            m_Port = port;
            m_Username = username;
            m_Password = password;
        }
        #endregion

        /// <summary>
        /// Checks only that a TCP connection to IP:port opens; no HTTP request is made and no
        /// credentials are used. Convert.ToInt32 and IPAddress.Parse run outside the try, so a
        /// non-numeric port or an unparseable IP throws to the caller and no event is raised.
        /// </summary>
        public void TestingHost()
        {
            IPCameraDeviceSettingEventArgs.TYPE type = IPCameraDeviceSettingEventArgs.TYPE.OK;
            string msg = "OK";

            int Port = Convert.ToInt32(m_Port);
            IPAddress remoteIPAddress = IPAddress.Parse(m_IP);
            IPEndPoint remoteEndPoint = new IPEndPoint(remoteIPAddress, Port);
            // The socket is IPv4-only, so an IPv6 address that parses above still makes Connect
            // throw, and the result is Failed.
            Socket clienSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            clienSocket.ReceiveTimeout = 1000;
            try
            {
                //connect
                clienSocket.Connect(remoteEndPoint);
            }
            catch (Exception)
            {
                clienSocket.Close();
                type = IPCameraDeviceSettingEventArgs.TYPE.Failed;
                msg = "Host information error.";
            }
            clienSocket.Close();

            // With no subscriber the result of the test is simply dropped.
            if (OnIPCameraDeviceSettingEvent != null)
            {
                OnIPCameraDeviceSettingEvent(this, new IPCameraDeviceSettingEventArgs(type, msg));
            }
        }

        #region HTTP Request
        private string GetSetConfigSetting(string cmdType, string action, string key)
        {
            //URL
            Uri address = new Uri(string.Format("http://{0}:{1}/{2}?action={3}&group={4}", m_IP, m_Port, cmdType, action, key));
            //declare cache
            HttpWebRequest request;
            HttpWebResponse response = null;
            CredentialCache credCache = new CredentialCache();
            // Credentials are registered for this exact URI under Basic, so they are offered only
            // for this request's address.
            credCache.Add(address, "Basic", new NetworkCredential(m_Username, m_Password));
 
            string result = string.Empty;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(address);
                //default: 3 second
                request.Timeout = 3000;
                request.Credentials = credCache;
                response = (HttpWebResponse)request.GetResponse();

                //get the result stream
                using (Stream responseStream = response.GetResponseStream())
                {
                    StreamReader readFrom = new StreamReader(responseStream);
                    result = readFrom.ReadToEnd();
                    readFrom.Close();
                }

            }
            //have errors
            catch (Exception)
            {
                // Callers never see this text as a value: RejustRequestValue finds no marker in it
                // and returns "", so every string getter returns "" when the request fails.
                result = "Connecting Fail.";
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Extracts one value from a reply. Trace with delStr "ServerName=" and val
        /// "System.Info.ServerName=Cam1.\r\nX=1": the substring from the marker is
        /// "ServerName=Cam1.\r\nX=1", cutting at "\n" gives "ServerName=Cam1.\r", removing the
        /// marker and "\r" gives "Cam1.", and the trailing dot is dropped, giving "Cam1". When the
        /// marker is missing, newString stays empty and the result is "".
        /// </summary>
        internal static string RejustRequestValue(string val, string delStr)
        { 
            //reset the first setting word
            string newString = string.Empty;

            // Only exactly empty input returns early; every other path, including a missing
            // marker, builds newString.
            if (val == string.Empty)
            {
                return val;
            }

            int Order = val.IndexOf(delStr);
            if (Order >= 0)
            {
                newString = val.Substring(Order, val.Length - Order);
            }
            //find "\n"
            int Order2 = newString.IndexOf("\n");
            if (Order2 >= 0)
            {
                newString = newString.Substring(0, Order2);
            }
            // Let the data more readable
            newString = newString.Replace(delStr, "").Replace("\r", "").Replace("\n", "").Replace("Setting is completed.", "");
            if (newString.Length > 0 && newString[newString.Length - 1] == '.')
            {
                newString = newString.Substring(0, newString.Length - 1);
            }

            return newString;
        }
        
        #region R/W Network Functions

        //  get the device name
        public string GetSystemDeviceName()
        {
            // The key adds name=ServerName after the group, so only that field is listed.
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "list", "System.Info&name=ServerName");
            //rejust the return value string
            result = RejustRequestValue(result, "ServerName=");
            return result;
        }

        public string SetSystemDeviceName(string set)
        {
            // Stores the requested name before sending, whatever the device answers.
            m_DeviceName = set;
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "update", "System.Info&ServerName=" + set);
            result = RejustRequestValue(result, "ServerName=");
            return result;
        }

        // get the model name
        public string GetSystemModelName()
        {
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "list", "System.Info&name=ModelName");
            result = RejustRequestValue(result, "ModelName=");
            return result;
        }

        /// <summary>
        /// Returns at once; the names arrive later in a Login event.
        /// </summary>
        public void LoginInformation(ActionType type)
        {
            switch (type)
            {
                case ActionType.Get:
                    // The counter is set before both threads start, and each read takes one off it
                    // atomically, so the Login event fires once, when the second read finishes.
                    m_LoginCounting = 2;
                    // The two reads run in parallel, each with its own 3 second timeout, so the
                    // event follows the slower of the two.
                    Thread getDeviceName = new Thread(new ThreadStart(DoGetDeviceName));
                    getDeviceName.Start();
                    Thread getModelName = new Thread(new ThreadStart(DoGetModelName));
                    getModelName.Start();
                    break;
                case ActionType.Set:
                    break;
                default:
                    break;
            }
        }

        private void DoGetDeviceName()
        {
            // Each thread stores its name before the interlocked decrement, so whichever thread
            // brings the count to zero sees both names when it raises Login.
            m_DeviceName = GetSystemDeviceName();
            if (Interlocked.Decrement(ref m_LoginCounting) == 0 && OnIPCameraDeviceSettingEvent != null)
            {
                OnIPCameraDeviceSettingEvent(this, new IPCameraDeviceSettingEventArgs(IPCameraDeviceSettingEventArgs.TYPE.Login, m_DeviceName, m_ModelName));
            }
        }

        private void DoSetDeviceName()
        {
            // Sends the current m_DeviceName and replaces it with the value parsed from the reply;
            // it shares the same countdown and Login event as the reads.
            m_DeviceName = SetSystemDeviceName(m_DeviceName);
            if (Interlocked.Decrement(ref m_LoginCounting) == 0 && OnIPCameraDeviceSettingEvent != null)
            {
                OnIPCameraDeviceSettingEvent(this, new IPCameraDeviceSettingEventArgs(IPCameraDeviceSettingEventArgs.TYPE.Login, m_DeviceName, m_ModelName));
            }
        }

        public void DoGetModelName()
        {
            m_ModelName = GetSystemModelName();
            if (Interlocked.Decrement(ref m_LoginCounting) == 0 && OnIPCameraDeviceSettingEvent != null)
            {
                OnIPCameraDeviceSettingEvent(this, new IPCameraDeviceSettingEventArgs(IPCameraDeviceSettingEventArgs.TYPE.Login, m_DeviceName, m_ModelName));
            }
        }

        /// <summary>
        /// No timeout is set here, so the HttpWebRequest default of 100 seconds applies. The result
        /// is null on any failure; otherwise the caller gets a fresh Bitmap to dispose.
        /// </summary>
        public Bitmap GetSnapshot()
        {
            //URL
            Uri address = new Uri(string.Format("http://{0}:{1}//cgi/jpg/image.cgi", m_IP, m_Port));
            //declare cache
            HttpWebRequest request;
            HttpWebResponse response = null;
            CredentialCache credCache = new CredentialCache();
            credCache.Add(address, "Basic", new NetworkCredential(m_Username, m_Password));

            Bitmap result = null;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(address);               
                request.Credentials = credCache;
                response = (HttpWebResponse)request.GetResponse();

                //get the result stream
                using (Stream responseStream = response.GetResponseStream())
                {
                    // The image is copied into a new Bitmap, so it stays valid after the response
                    // stream is closed, and the decoded one is released. Any failure returns null.
                    using (Image image = Bitmap.FromStream(responseStream))
                    {
                        result = new Bitmap(image);
                    }
                }

            }
            //have errors
            catch (Exception)
            {
                result = null;
            }
            finally
            {
                // The response is closed on both the success and the failure path.
                if (response != null)
                {
                    response.Close();
                }
            }
            return result;
        }

        public string GetNetworkType()
        {
            // The device code is mapped to a label, so an unknown code or a failed request both
            // give "".
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "list", "Network&name=BootProto");
            //rejust the return value string
            result = RejustRequestValue(result, "BootProto=");
            return ConvertNetworkType(result);
        }
        /// <summary>
        /// Only the two listed codes map to labels; any other text, including "", gives "".
        /// </summary>
        private string ConvertNetworkType(string code)
        {
            string result = string.Empty;
            switch (code)
            {
                case "static_ipv4_ipv6":
                    result = "Static IP";
                    break;
                case "dhcp_ipv4_ipv6":
                    result = "DHCP";
                    break;
            }
            return result;
        }
        public string SetNetworkType(string set)
        {
            // The label is turned back into a device code first; an unrecognised label sends an
            // empty BootProto= value. The reply is mapped back to a label, so a successful set
            // returns the label that was sent.
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "update", "Network&BootProto=" + this.NetworkTypeCode(set));
            //rejust the return value string
            result = RejustRequestValue(result, "BootProto=");
            return ConvertNetworkType(result);
        }
        /// <summary>
        /// Inverse of ConvertNetworkType for the same two pairs.
        /// </summary>
        private string NetworkTypeCode(string code)
        {
            string result = string.Empty;
            switch (code)
            {
                case "Static IP":
                    result = "static_ipv4_ipv6";
                    break;
                case "DHCP":
                    result = "dhcp_ipv4_ipv6";
                    break;
            }
            return result;
        }

        public string GetNetworkIPAdress()
        {
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "list", "Network&name=IPAddress");
            //rejust the return value string
            result = RejustRequestValue(result, "IPAddress=");
            return result;
        }
        public string SetNetworkIPAdress(string set)
        {
            // After the device takes a new address, later requests still go to the stored m_IP
            // until UpdateInfromation is called.
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "update", "Network&IPAddress=" + set);
            //rejust the return value string
            result = RejustRequestValue(result, "IPAddress=");
            return result;
        }

        public string GetNetworkSubnetMask()
        {
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "list", "Network&name=SubnetMask");
            //rejust the return value string
            result = RejustRequestValue(result, "SubnetMask=");
            return result;
        }

        public string SetNetworkSubnetMask(string set)
        {
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "update", "Network&SubnetMask=" + set);
            //rejust the return value string
            result = RejustRequestValue(result, "SubnetMask=");
            return result;
        }

        public string GetNetworkGateway()
        {
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "list", "Network&name=DefaultRouter");
            //rejust the return value string
            result = RejustRequestValue(result, "DefaultRouter=");
            return result;
        }
        public string SetNetworkGateway(string set)
        {
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "update", "Network&DefaultRouter=" + set);
            //rejust the return value string
            result = RejustRequestValue(result, "DefaultRouter=");
            return result;
        }

        public string GetNetworkHTTPPort()
        {
            // Both ports are read from the System group, not Network.
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "list", "System&name=HTTPPort");
            //rejust the return value string
            result = RejustRequestValue(result, "HTTPPort=");
            return result;
        }
        public string SetNetworkHTTPPort(string set)
        {
            // As with the address, a changed HTTP port is not copied into m_Port.
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "update", "System&HTTPPort=" + set);
            //rejust the return value string
            result = RejustRequestValue(result, "HTTPPort=");
            return result;
        }

        public string GetNetworkRTSPPort()
        {
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "list", "System&name=RTSPPort");
            //rejust the return value string
            result = RejustRequestValue(result, "RTSPPort=");
            return result;
        }
        public string SetNetworkRTSPPort(string set)
        {
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "update", "System&RTSPPort=" + set);
            //rejust the return value string
            result = RejustRequestValue(result, "RTSPPort=");
            return result;
        }

        public bool GetNetworkUPnP()
        {
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "list", "Network.UPnP&name=Enabled");
            //rejust the return value string
            result = RejustRequestValue(result, "Enabled=");
            return ConvertNetworkUPnP(result);
        }
        /// <summary>
        /// Only "yes" gives true, so false covers "no", any other reply and a failed request alike.
        /// </summary>
        private bool ConvertNetworkUPnP(string code)
        {
            bool result = false;
            switch (code)
            {
                case "yes":
                    result = true;
                    break;
                case "no":
                    result = false;
                    break;
            }
            return result;
        }
        public bool SetNetworkUPnP(string set)
        {
            // The argument is sent exactly as given; the returned bool is derived from the reply
            // text, not from the argument.
            string result = this.GetSetConfigSetting("cgi/admin/param.cgi", "update", "Network.UPnP&Enabled=" + set);
            //rejust the return value string
            result = RejustRequestValue(result, "Enabled=");
            return ConvertNetworkUPnP(result);
        }

        #endregion
    }
}
