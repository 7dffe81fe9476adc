/*
 * Finds network devices in two ways and reports each one through OnSearchEvent. The first way
 * broadcasts an 8-byte UDP probe to port 4416 and decodes fixed-offset binary replies. The second
 * sends a UPnP SSDP M-SEARCH, then downloads and filters each device description XML. Search
 * starts a background thread that runs the port 4416 search, and that thread raises Device events
 * followed by one Finished event. The search loops poll the shared m_ShouldStop flag set by
 * RequestStop. The UPnP path also shares m_ParserList and upnpParserThread with the threads it
 * starts, and checks m_IPNCSearchThread to decide whether it may raise Finished itself.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections.Generic;

using Components.Definition;

namespace DeviceManager.Classes
{
    /// <summary>
    /// An instance owns one port 4416 search thread, created in the constructor. Results arrive
    /// only as events, so handlers must be attached before searching.
    /// </summary>
    public class DeviceSearcher
    {
        public delegate void SearchEventHandler(object sender, SearchEventArgs e);
        /// <summary>
        /// Raised from worker threads: the search thread, the UPnP parser threads, or a thread-pool
        /// callback. Handlers therefore run on those threads, not on the thread that called Search.
        /// </summary>
        public event SearchEventHandler OnSearchEvent;

        /// <summary>
        /// Defaults to 5 seconds. Only SearchByUpnp reads it; the other loops use their own fixed
        /// limits.
        /// </summary>
        private TimeSpan m_timeout = new TimeSpan(0, 0, 0, 5);
        public TimeSpan TimeOut
        {
            get { return m_timeout; }
            set { m_timeout = value; }
        }

        /// <summary>
        /// Volatile, so a write made by RequestStop on another thread is seen by the polling loops.
        /// Only the loops in SearchByIPNC, SearchByIPNCwithDeviceIP, SearchByUpnpII and
        /// SearchByIPNCII check it; SearchByUpnp does not.
        /// </summary>
        private volatile bool m_ShouldStop;
        /// <summary>
        /// Holds the LOCATION URLs already seen in the current UPnP search, so each URL gets only
        /// one parser thread. A new list is made at the start of every SearchByUpnp call.
        /// </summary>
        private List<string> m_ParserList;
        private Thread m_UpnpSearchThread;
        private Thread m_IPNCSearchThread;
        /// <summary>
        /// Holds the parser threads started in one SearchByUpnp call. All of them are joined before
        /// Finished can be raised.
        /// </summary>
        private List<Thread> upnpParserThread;

        public DeviceSearcher()
        {
            // The thread is made once per instance. Search only starts it, so a second Search call
            // on the same instance would restart a started thread, which .NET rejects with a
            // ThreadStateException.
            m_IPNCSearchThread = new Thread(new ThreadStart(this.DoWorkIPNC));
        }

        public void Search()
        {
            // Returns at once. Results and the final Finished event come later through
            // OnSearchEvent.
            m_IPNCSearchThread.Start();
        }

        public void RequestStop()
        {
            // Only sets the flag and does not wait. Each polling loop notices it on its next pass,
            // then closes its socket and ends.
            m_ShouldStop = true;
        }

        private void DoWorkUPNP()
        {
            SearchByUpnp();
        }

        private void DoWorkIPNC()
        {
            SearchByIPNC();
        }

        /// <summary>
        /// 由 UPNP 搜尋裝置訊息
        /// </summary>
        public void SearchByUpnp()
        {
            //port 1900 for upnp discovery
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // Broadcast permission is needed before SendTo can target the limited broadcast
            // address used below.
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);

            // The ST line asks only for root devices. MX 3 lets each device delay its reply by up
            // to 3 seconds, which fits within the default 5-second TimeOut.
            string upnpQuery = "M-SEARCH * HTTP/1.1\r\nHOST: 239.255.255.250:1900\r\nST: upnp:rootdevice\r\nMan: \"ssdp:discover\"\r\nMX: 3\r\n\r\n";
            byte[] query = Encoding.ASCII.GetBytes(upnpQuery);
            IPEndPoint iep = new IPEndPoint(IPAddress.Broadcast, 1900);

            //Send UDP Broadcast
            byte[] ret = new byte[4096];
            DateTime TimeBeforeConnect = DateTime.Now;
            m_ParserList = new List<string>();
            string startkey = "";
            int startpos = -1;
            string upnpResp;
            upnpParserThread = new List<Thread>();
            // If the send fails, the socket is closed and the exception goes to the caller, so no
            // Finished event is raised for that call.
            try
            {
                s.SendTo(query, iep);
            }
            catch (Exception)
            {
                s.Close();
                throw;
            }
            // Each Receive waits at most 1.5 seconds. A quiet network makes it throw a
            // SocketException, which the catch below absorbs. Every pass therefore reaches the
            // elapsed-time check, and the whole loop can overrun TimeOut by up to about 1.5
            // seconds.
            s.ReceiveTimeout = 1500;
            int len = 0;
            do
            {
                try
                {
                    //Wait for a response
                    len = s.Receive(ret);
                    if (ret != null && ret.Length > 0)
                    {
                        upnpResp = Encoding.ASCII.GetString(ret, 0, len);
                        // Only replies that mention upnp:rootdevice are parsed; any other SSDP
                        // traffic received on the socket is skipped.
                        if (upnpResp.Contains("upnp:rootdevice"))
                        {
                            //Find LOCATION
                            startkey = "LOCATION:";
                            startpos = upnpResp.IndexOf(startkey, StringComparison.CurrentCultureIgnoreCase);
                            if (startpos > -1)
                            {
                                upnpResp = upnpResp.Substring(startpos + startkey.Length);
                                // If no CR follows the header, IndexOf returns -1 and Substring
                                // throws. The catch below swallows that, so the reply is dropped.
                                upnpResp = upnpResp.Substring(0, upnpResp.IndexOf("\r")).Trim();
                                if (this.m_ParserList.IndexOf(upnpResp) < 0)
                                {
                                    m_ParserList.Add(upnpResp);
                                    // Each new URL is downloaded on its own thread, so a slow HTTP
                                    // fetch does not hold up receiving further replies.
                                    Thread thPs = new Thread(new ParameterizedThreadStart(parseRemotePacketPar));
                                    thPs.Start(upnpResp);
                                    upnpParserThread.Add(thPs);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                { e.ToString(); }

                // Every exception from receiving or parsing is discarded, including receive
                // timeouts. The elapsed time is measured from before the send, so the deadline
                // counts the whole search.
                TimeSpan spanForTimeOut = DateTime.Now.Subtract(TimeBeforeConnect);

                // This is the only exit from the loop, because ret stays the same non-null
                // 4096-byte buffer throughout.
                if (spanForTimeOut >= m_timeout)
                {
                    s.Close();
                    break;
                }
            } while (ret != null || ret.Length > 0);
            // The description downloads are waited for, so no device event comes after Finished.
            foreach (Thread thPs in upnpParserThread)
            {
                // Join has no timeout, so a stalled description download delays the code below
                // until that thread ends.
                thPs.Join();
            }
            // Finished is raised here only when the port 4416 search thread has already ended.
            // Otherwise nothing is raised on this path, and SearchByIPNC raises Finished at its
            // own end.
            if (!m_IPNCSearchThread.IsAlive)
            {
                OnSearchEvent(this, new SearchEventArgs(SearchEventArgs.TYPE.Finished));
            }
        }

        /// <summary>
        /// Runs on a parser thread with a LOCATION URL. It downloads the description, applies the
        /// filters, and raises one Device event. Any exception is swallowed, whether from the
        /// network, a missing XML node (null Value access), a UDN shorter than 12 characters or a
        /// bad presentationURL, so the device is silently skipped.
        /// </summary>
        private void parseRemotePacketPar(object o)
        {
            string destUrl = o.ToString();
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With a null resolver, no external DTDs or entities are fetched while the
                // document loads.
                doc.XmlResolver = null;
                WebRequest request = WebRequest.Create(destUrl);
                using (WebResponse response = request.GetResponse())
                {
                    doc.Load(response.GetResponseStream());
                }
                System.Xml.XmlNamespaceManager nsmgr =
                    new System.Xml.XmlNamespaceManager(doc.NameTable);
                // The prefix is needed because XPath cannot match elements in a default namespace
                // without one. Every query below uses tns.
                nsmgr.AddNamespace("tns", "urn:schemas-upnp-org:device-1-0");
                System.Xml.XmlNode nodeDeviceType =
                      doc.SelectSingleNode("//tns:device/tns:deviceType/text()", nsmgr);
                // Internet gateway devices, such as routers, are skipped before any brand check.
                if (nodeDeviceType.Value.IndexOf("InternetGatewayDevice") >= 0)
                    return;

                System.Xml.XmlNode nodeManufacturer =
                  doc.SelectSingleNode("//tns:device/tns:manufacturer/text()", nsmgr);
                // A manufacturer containing the excluded brand string is dropped. Only the two
                // spellings of the accepted brand go on; any other manufacturer reaches the final
                // else and returns.
                if (nodeManufacturer.Value.IndexOf("CoreNVR") >= 0)
                    return;

                if ((nodeManufacturer.Value.IndexOf("AldaTec") >= 0) || (nodeManufacturer.Value.IndexOf("Aldatec") >= 0))
                {
                    DeviceInformation d = new DeviceInformation();
                    // The description carries no credentials, so fixed defaults are filled in.
                    d.Username = "admin";
                    d.Password = "aldatec";
                    d.ModelName = doc.SelectSingleNode("//tns:device/tns:modelName/text()", nsmgr).Value;
                    d.DeviceName = doc.SelectSingleNode("//tns:device/tns:modelNumber/text()", nsmgr).Value;
                    // Model numbers containing "NVR" are dropped. Every device that gets past this
                    // check is typed as Recorder.
                    if (d.DeviceName.IndexOf("NVR") >= 0)
                    {
                        return;
                    }
                    d.Type = DeviceType.Recorder;
                    d.Title = doc.SelectSingleNode("//tns:device/tns:friendlyName/text()", nsmgr).Value;
                    // Friendly names containing the excluded product string are dropped, with case
                    // ignored.
                    if (d.Title.IndexOf("CamPro", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return;
                    }

                    string mac_address = doc.SelectSingleNode("//tns:device/tns:UDN/text()", nsmgr).Value.ToUpper();
                    // The MAC is built from the last 12 characters of the upper-cased UDN, taken
                    // two at a time. For example, a UDN ending in "00112233aabb" gives
                    // "00-11-22-33-AA-BB".
                    d.MAC = mac_address.Substring(mac_address.Length - 12, 2) + "-"
                                + mac_address.Substring(mac_address.Length - 10, 2) + "-"
                                + mac_address.Substring(mac_address.Length - 8, 2) + "-"
                                + mac_address.Substring(mac_address.Length - 6, 2) + "-"
                                + mac_address.Substring(mac_address.Length - 4, 2) + "-"
                                + mac_address.Substring(mac_address.Length - 2, 2);  //格式化MAC

                    string addr = doc.SelectSingleNode("//tns:device/tns:presentationURL/text()", nsmgr).Value;
                    // IP and port come from presentationURL, not from the LOCATION URL. A URL with
                    // no explicit port gets the scheme default from Uri, for example 80 for http.
                    Uri uri = new Uri(addr);
                    d.IP = uri.Host;
                    d.HttpPort = (UInt16)uri.Port;
                    if (OnSearchEvent != null)
                        OnSearchEvent(this, new SearchEventArgs(SearchEventArgs.TYPE.Device, d));
                }
                else
                    return;
            }
            catch
            {
            }
        }

        private string CombineUrls(String resp, String p)
        {
            // Find the url from resp and then append p
            // Find the host name
            int n = resp.IndexOf("://");
            n = resp.IndexOf('/', n + 3);
            return resp.Substring(0, n) + p;
        }

        /// <summary>
        /// Variant of the UPnP search that multicasts an M-SEARCH for one device type from the
        /// fixed local port 2554. It then polls for replies until about 5 seconds pass or a stop is
        /// requested. Afterwards it raises Finished under the same condition as SearchByUpnp.
        /// </summary>
        private void SearchByUpnpII()
        {
            //建立channel，讓application可以收到回應的封包
            IPEndPoint bCast_ept = new IPEndPoint(IPAddress.Any, 2554);
            IPEndPoint dst_ept = new IPEndPoint(IPAddress.Parse("239.255.255.250"), 1900);
            Socket clt_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            clt_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
            // Binding to port 2554 on all interfaces lets replies come back to a known port. Bind
            // throws if another socket already holds that port.
            clt_socket.Bind(bCast_ept);

            //設定multicast 的endpoint
            clt_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(dst_ept.Address, IPAddress.Any));
            // A TTL of 2 lets the query cross at most one router. Loopback lets the local host see
            // its own multicast.
            clt_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 2);
            clt_socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastLoopback, true);

            //let's do multicast
            string buffer = "M-SEARCH * HTTP/1.1\r\nHOST: 239.255.255.250:1900\r\nST: urn:schemas-upnp-org:device:DigitalSecurityCamera:1\r\nMan: \"ssdp:discover\"\r\nMX: 3\r\n\r\n";
            byte[] data = Encoding.UTF8.GetBytes(buffer);
            clt_socket.SendTo(data, SocketFlags.None, dst_ept);

            byte[] inBytes = new byte[64000];
            int bytesReceived = 0;
            TimeSpan ts_start, ts_end;
            System.DateTime dt_now = DateTime.Now;
            ts_start = new TimeSpan(dt_now.Ticks);
            bool stop = false;

            while (!stop)
            {
                // Receive is called only when data is waiting, so the loop never blocks and always
                // reaches the stop check.
                if (clt_socket.Available > 0)
                    bytesReceived = clt_socket.Receive(inBytes, SocketFlags.None);

                Thread.Sleep(1); // 因為會佇塞在receive, 所以很容易讓cpu過高

                //Calculate timeout
                ts_end = new TimeSpan(DateTime.Now.Ticks);
                // Start minus end is negative, and Duration makes it positive. Its Seconds
                // component first exceeds 4 at 5 seconds elapsed.
                TimeSpan ts_interval = ts_start.Subtract(ts_end);
                if (ts_interval.Duration().Seconds > 4 || m_ShouldStop)
                {
                    stop = true;
                    clt_socket.Close();
                }
            }

            if (!m_IPNCSearchThread.IsAlive)
            {
                OnSearchEvent(this, new SearchEventArgs(SearchEventArgs.TYPE.Finished));
            }
        }

        /// <summary>
        /// Broadcasts the 8-byte probe twice, then polls for replies, handing each non-empty
        /// datagram to the event-raising parseRemotePacket. It raises Finished unconditionally when
        /// the loop ends. This is the body of the thread started by Search.
        /// </summary>
        private void SearchByIPNC()
        {
            UInt16 anyc_port = 4416;               // device fix port 4416
            //建立channel，讓application可以收到回應的封包
            UdpClient u = new UdpClient();
            IPEndPoint broadCast_ept = new IPEndPoint(IPAddress.Broadcast, anyc_port);

            //let's do boardcast
            byte[] _data = new byte[8];
            // The probe bytes are sent exactly as set here; any reply is expected in the layout
            // read by parseRemotePacket.
            _data[0] = Convert.ToByte('A');
            _data[1] = Convert.ToByte('v');
            _data[2] = Convert.ToByte('C');
            _data[3] = Convert.ToByte('m');
            _data[4] = Convert.ToByte('0');
            _data[5] = Convert.ToByte('1');
            _data[6] = 0;
            _data[7] = 20;
            u.Send(_data, _data.Length, broadCast_ept);
            Thread.Sleep(1);
            // The probe is sent twice, 1 ms apart, and the replies are not deduplicated, so one
            // device may be reported more than once.
            u.Send(_data, _data.Length, broadCast_ept);

            //receive data 建立EndPoint物件來接收封包
            IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
            byte[] inBytes = new byte[64000];

            TimeSpan ts_start, ts_end;
            System.DateTime dt_now = DateTime.Now;
            ts_start = new TimeSpan(dt_now.Ticks);
            bool stop = false;

            do
            {
                if (u.Available > 0)
                {
                    // UdpClient.Receive returns a new array sized to the datagram, which replaces
                    // the 64000-byte buffer, and it updates ep to the sender.
                    inBytes = u.Receive(ref ep);
                    if (inBytes.Length > 0)
                    {
                        // The sender address is passed along so the parser can compare it with the
                        // IP the device reports inside its packet.
                        parseRemotePacket(inBytes, ep.Address.ToString());
                    }
                }

                //Calculate timeout
                ts_end = new TimeSpan(DateTime.Now.Ticks);
                TimeSpan ts_interval = ts_start.Subtract(ts_end);
                // Stops at about 9 seconds, when the Seconds component passes 8, or when a stop is
                // requested. The while condition also ends the loop after a zero-length datagram.
                if (ts_interval.Duration().Seconds > 8 || m_ShouldStop)
                {
                    stop = true;
                    u.Close();
                }
            } while (!stop && inBytes.Length > 0);

            // Raised on the search thread with no device attached.
            OnSearchEvent(this, new SearchEventArgs(SearchEventArgs.TYPE.Finished));
        }

        /// <summary>
        /// Probes once and blocks the caller for up to about 9 seconds. It waits for a reply whose
        /// MAC matches device.MAC and whose sender lies in 169.254. On a match it fills device
        /// through ref and returns the sender address; otherwise it returns null.
        /// </summary>
        public String SearchByIPNCwithDeviceIP(ref DeviceInformation device)
        {
            UInt16 anyc_port = 4416;               // device fix port 4416
            Boolean finded = false;
            String foundDeviceIP = null;

            //建立channel，讓application可以收到回應的封包
            UdpClient u = new UdpClient();
            IPEndPoint broadCast_ept = new IPEndPoint(IPAddress.Broadcast, anyc_port);

            //let's do boardcast
            byte[] _data = new byte[8];
            _data[0] = Convert.ToByte('A');
            _data[1] = Convert.ToByte('v');
            _data[2] = Convert.ToByte('C');
            _data[3] = Convert.ToByte('m');
            _data[4] = Convert.ToByte('0');
            _data[5] = Convert.ToByte('1');
            _data[6] = 0;
            _data[7] = 20;
            u.Send(_data, _data.Length, broadCast_ept);

            //receive data 建立EndPoint物件來接收封包
            IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
            byte[] inBytes = new byte[64000];

            TimeSpan ts_start, ts_end;
            System.DateTime dt_now = DateTime.Now;
            ts_start = new TimeSpan(dt_now.Ticks);
            bool stop = false;

            do
            {
                if (u.Available > 0)
                {
                    inBytes = u.Receive(ref ep);
                    if (inBytes.Length > 0)
                    {
                        // Each reply overwrites the result, and the loop ends on the first match,
                        // so a non-null return always comes from a matching reply.
                        finded = parseRemotePacket(inBytes, ep.Address.ToString(), ref device);
                        if (finded == true)
                            foundDeviceIP = ep.Address.ToString();
                        else
                            foundDeviceIP = null;
                    }
                }

                //Calculate timeout
                ts_end = new TimeSpan(DateTime.Now.Ticks);
                TimeSpan ts_interval = ts_start.Subtract(ts_end);
                if (ts_interval.Duration().Seconds > 8 || m_ShouldStop)
                {
                    stop = true;
                    u.Close();
                }
            } while (!stop && inBytes.Length > 0 && finded == false);

            return foundDeviceIP;
        }

        /// <summary>
        /// Uses the same layout and filters as the event-raising overload but raises no event.
        /// Active is set true as soon as the brand matches, even if a later check rejects the
        /// reply. It returns true only for a case-insensitive MAC match from a 169.254 sender,
        /// after setting Auto_IP to the sender and IP to the address reported in the packet.
        /// </summary>
        private bool parseRemotePacket(byte[] receiveBytes, string client_ip, ref DeviceInformation device)
        {
            // Only these two datagram lengths are decoded and all others are ignored. The highest
            // offset read by either parser is 338 + 30 = 368, which fits both lengths.
            if (receiveBytes.Length == 399 || receiveBytes.Length == 370)
            {
                // Seven ASCII bytes at offset 306 hold the brand that is checked.
                String brand_name = ASCIIEncoding.ASCII.GetString(receiveBytes, 306, 7);
                if (brand_name == null) { return false; }
                if (brand_name.IndexOf("CoreNVR") >= 0)
                    return false;

                if ((brand_name.IndexOf("AldaTec") >= 0) || (brand_name.IndexOf("Aldatec") >= 0))
                {
                    device.Active = true;
                    string tmpModuleStr = TermUnusedChar(ASCIIEncoding.ASCII.GetString(receiveBytes, 28, 16));
                    if (tmpModuleStr == null) { return false; }
                    string tmpStr = TermUnusedChar(ASCIIEncoding.ASCII.GetString(receiveBytes, 44, 16)); //device.DeviceName

                    if (tmpModuleStr.IndexOf("CoreNVR") >= 0) //CoreNVR
                        return false;

                    if (tmpModuleStr.IndexOf("N.TOP") < 0 &&
                        tmpModuleStr.IndexOf("AC.TOP") < 0)
                        return false;

                    Byte[] copyBuffer = new Byte[2];
                    Array.Copy(receiveBytes, 20, copyBuffer, 0, 2);
                    // Two bytes at offset 20 are read in machine byte order, which is
                    // little-endian on usual hosts. One type value is rejected here.
                    UInt16 device_type = BitConverter.ToUInt16(copyBuffer, 0);
                    if (device_type == 0x3035)
                        return false;

                    copyBuffer = new Byte[6];
                    Array.Copy(receiveBytes, 22, copyBuffer, 0, 6);
                    // The six bytes at offset 22 become upper-case hex pairs. For example, 00 1A
                    // 2B 3C 4D 5E gives "00-1A-2B-3C-4D-5E".
                    string mac_address = String.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                                                       copyBuffer[0],
                                                       copyBuffer[1],
                                                       copyBuffer[2],
                                                       copyBuffer[3],
                                                       copyBuffer[4],
                                                       copyBuffer[5]);  //格式化MAC

                    copyBuffer = new Byte[4];
                    Array.Copy(receiveBytes, 77, copyBuffer, 0, 4);
                    string device_ip = String.Format("{0:D}.{1:D}.{2:D}.{3:D}",
                                                     copyBuffer[3],
                                                     copyBuffer[2],
                                                     copyBuffer[1],
                                                     copyBuffer[0]);

                    if (String.Compare(mac_address, device.MAC, true) == 0 && (client_ip.Contains("169.254")))
                    {
                        // Remote device is in different subnet
                        device.Auto_IP = client_ip;
                        device.IP = device_ip;
                        return true;
                    }
                    else
                        return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Decodes one probe reply into a new DeviceInformation and raises a Device event if the
        /// brand, model and type checks pass. A reply failing any check is dropped without notice.
        /// </summary>
        private void parseRemotePacket(byte[] receiveBytes, string client_ip)
        {
            DeviceInformation device;
            // A fresh object per packet means no two events share the same DeviceInformation.
            device = new DeviceInformation();
            if (receiveBytes.Length == 399 || receiveBytes.Length == 370)
            {
                String brand_name = ASCIIEncoding.ASCII.GetString(receiveBytes, 306, 7);
                if (brand_name == null) { return; }
                if (brand_name.IndexOf("CoreNVR") >= 0)
                    return;

                if ((brand_name.IndexOf("AldaTec") >= 0) || (brand_name.IndexOf("Aldatec") >= 0))
                {
                    // Each fixed-width field is cut at its first NUL. An empty username or
                    // password is replaced by the same fixed defaults used on the UPnP path.
                    device.Username = TermUnusedChar(ASCIIEncoding.ASCII.GetString(receiveBytes, 91, 36));
                    if (device.Username == "")
                        device.Username = "admin";

                    device.Password = TermUnusedChar(ASCIIEncoding.ASCII.GetString(receiveBytes, 127, 16));
                    if (device.Password == "")
                        device.Password = "aldatec";

                    device.ModelName = TermUnusedChar(ASCIIEncoding.ASCII.GetString(receiveBytes, 28, 16));
                    if (device.ModelName == null) { return; }
                    device.DeviceName = TermUnusedChar(ASCIIEncoding.ASCII.GetString(receiveBytes, 44, 16));

                    if (device.ModelName.IndexOf("CoreNVR") >= 0) //CoreNVR
                        return;

                    // The model string must contain one of the two accepted model markers;
                    // anything else is dropped.
                    if (device.ModelName.IndexOf("N.TOP") < 0 &&
                        device.ModelName.IndexOf("AC.TOP") < 0)
                        return;

                    Byte[] copyBuffer = new Byte[2];
                    Array.Copy(receiveBytes, 20, copyBuffer, 0, 2);
                    UInt16 device_type = BitConverter.ToUInt16(copyBuffer, 0);
                    // Any type other than the one rejected value becomes Camera. That value is
                    // marked Recorder and returned with no event.
                    if (device_type != 0x3035)
                        device.Type = DeviceType.Camera;
                    else
                    {
                        device.Type = DeviceType.Recorder;
                        return;
                    }

                    // The title comes from 30 bytes at offset 338.
                    device.Title = TermUnusedChar(ASCIIEncoding.ASCII.GetString(receiveBytes, 338, 30));

                    copyBuffer = new Byte[6];
                    Array.Copy(receiveBytes, 22, copyBuffer, 0, 6);
                    device.MAC = String.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                                               copyBuffer[0],
                                               copyBuffer[1],
                                               copyBuffer[2],
                                               copyBuffer[3],
                                               copyBuffer[4],
                                               copyBuffer[5]);  //格式化MAC

                    copyBuffer = new Byte[4];
                    Array.Copy(receiveBytes, 77, copyBuffer, 0, 4);
                    device.IP = String.Format("{0:D}.{1:D}.{2:D}.{3:D}",
                                              copyBuffer[3],
                                              copyBuffer[2],
                                              copyBuffer[1],
                                              copyBuffer[0]);

                    // Auto_IP is set only when the sender differs from the IP reported in the
                    // packet and the sender is a 169.254 link-local address.
                    if (String.Compare(device.IP, client_ip, true) != 0 && (client_ip.Contains("169.254")))
                        device.Auto_IP = client_ip;

                    copyBuffer = new Byte[2];
                    Array.Copy(receiveBytes, 81, copyBuffer, 0, 2);
                    // Two bytes at offset 81 are read in machine byte order. On a little-endian
                    // host, 0x50 0x00 gives port 80.
                    device.HttpPort = BitConverter.ToUInt16(copyBuffer, 0);

                    if (device.Type == DeviceType.Camera)
                    {
                        WirelessDeviceSetting s = new WirelessDeviceSetting(device.IP, device.Auto_IP, device.HttpPort.ToString(), device.Username, device.Password);
                    }

                    //fire event
                    if (OnSearchEvent != null)
                        OnSearchEvent(this, new SearchEventArgs(SearchEventArgs.TYPE.Device, device));
                }
            }
        }

        /// <summary>
        /// Returns the text before the first NUL, or the whole string if there is none. Null passes
        /// through unchanged. For example, "N.TOP\0\0\0" becomes "N.TOP".
        /// </summary>
        private string TermUnusedChar(String str)
        {
            String port_str = str;

            if (str != null)
            {
                int endchar_i = str.IndexOf("\0");

                if (endchar_i >= 0)
                {
                    port_str = str.Substring(0, endchar_i);
                }
            }

            return port_str;
        }

        /// <summary>
        /// Asynchronous variant: it sends one probe and posts one BeginReceive, then sleeps in 1 ms
        /// steps until about 5 seconds pass or a stop is requested. ReceiveCallback does not call
        /// BeginReceive again, so one datagram is handled per call.
        /// </summary>
        private void SearchByIPNCII()
        {
            UInt16 anyc_port = 4416;               // device fix port 4416
            //建立channel，讓application可以收到回應的封包
            UdpClient u = new UdpClient();
            IPEndPoint broadCast_ept = new IPEndPoint(IPAddress.Broadcast, anyc_port);

            //let's do boardcast
            byte[] _data = new byte[8];
            _data[0] = Convert.ToByte('A');
            _data[1] = Convert.ToByte('v');
            _data[2] = Convert.ToByte('C');
            _data[3] = Convert.ToByte('m');
            _data[4] = Convert.ToByte('0');
            _data[5] = Convert.ToByte('1');
            _data[6] = 0;
            _data[7] = 20;
            u.Send(_data, _data.Length, broadCast_ept);

            //receive data 建立EndPoint物件來接收封包
            IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);

            //asynchronous UDP Packet receiving
            UdpState udpstate = new UdpState(u, ep);
            // The callback runs on a thread-pool thread, so its Device event is raised there.
            u.BeginReceive(new AsyncCallback(ReceiveCallback), udpstate);

            TimeSpan ts_start, ts_end;
            System.DateTime dt_now = DateTime.Now;
            ts_start = new TimeSpan(dt_now.Ticks);
            bool stop = false;

            while (!stop)
            {
                Thread.Sleep(1); // 因為會佇塞在receive, 所以很容易讓cpu過高

                //Calculate timeout
                ts_end = new TimeSpan(DateTime.Now.Ticks);
                TimeSpan ts_interval = ts_start.Subtract(ts_end);
                if (ts_interval.Duration().Seconds > 4 || m_ShouldStop)
                {
                    stop = true;
                    u.Close();
                }
            }

            if (!m_UpnpSearchThread.IsAlive)
            {
                OnSearchEvent(this, new SearchEventArgs(SearchEventArgs.TYPE.Finished));
            }
        }

        /// <summary>
        /// Recovers the client and endpoint from the UdpState. EndReceive fills e with the sender,
        /// whose address is passed to the event-raising parser.
        /// </summary>
        public void ReceiveCallback(IAsyncResult ar)
        {
            UdpClient u = ((UdpState)(ar.AsyncState)).u;
            IPEndPoint e = ((UdpState)(ar.AsyncState)).e;

            Byte[] receiveBytes = u.EndReceive(ar, ref e);
            if (receiveBytes.Length > 0)
            {
                parseRemotePacket(receiveBytes, e.Address.ToString());
            }
        }

        /// <summary>
        /// Exact truncated names are matched first. Any other name only has "AirCam" replaced by
        /// "Aldatec". Null is returned as is.
        /// </summary>
        public string SpecialReplaceName(string name)
        {
            string ret = name;

            if (ret != null)
            {
                // Comparisons are exact and case-sensitive, and the first equal entry wins and
                // skips the general replacement. Two inputs that differ only in case map to the
                // same full name.
                if (ret == "AldaTec BU-3026-") { ret = "AldaTec BU-3026-IVS"; }
                else if (ret == "Aldatec BU-3026-") { ret = "AldaTec BU-3026-IVS"; }
                else if (ret == "AirCam POE-200H") { ret = "AldaTec POE-200HD"; }
                else if (ret == "AirCam POE-250H") { ret = "AldaTec POE-250HD"; }
                else if (ret == "AirCam OD-2025H") { ret = "AldaTec OD-2025HD"; }
                else if (ret == "AirCam WN-2600H") { ret = "AldaTec WN-2600HD"; }
                else if (ret == "AirCam POE-2600") { ret = "AldaTec POE-2600HD"; }
                else if (ret == "Aldatec POE-260") { ret = "AldaTec POE-2600HD"; }
                else if (ret == "Aldatec MD-3025-") { ret = "Aldatec MD-3025-IVS"; }
                else if (ret == "AirCam OD-2060H") { ret = "Aldatec OD-2060HD"; }
                else { ret = ret.Replace("AirCam", "Aldatec"); }
            }

            return ret;
        }
    }

    /// <summary>
    /// UDP package received callback parameter
    /// </summary>
    class UdpState
    {
        /// <summary>
        /// Holds the client and endpoint for the callback; remote is set only through setRemote.
        /// </summary>
        internal UdpClient u;
        internal IPEndPoint e;
        internal IPEndPoint remote;

        internal UdpState(UdpClient u, IPEndPoint e)
        {
            this.u = u;
            this.e = e;
        }

        internal void setRemote(IPEndPoint remote)
        {
            this.remote = remote;
        }
    }

    /// <summary>
    /// Device events carry the decoded device. Finished events use the one-argument constructor, so
    /// their Device is null.
    /// </summary>
    public class SearchEventArgs : System.EventArgs
    {
        private TYPE m_Type;
        private DeviceInformation m_Device;

        public SearchEventArgs(TYPE type)
        {
            m_Type = type;
        }

        public SearchEventArgs(TYPE type, DeviceInformation device)
        {
            m_Type = type;
            m_Device = device;
        }

        public DeviceInformation Device
        {
            get { return m_Device; }
        }

        public TYPE Type
        {
            get { return m_Type; }
        }

        public enum TYPE
        {
            /// <summary>
            /// Device is 0 and Finished follows as 1.
            /// </summary>
            Device = 0, Finished
        }
    }
}
