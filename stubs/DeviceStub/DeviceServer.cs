// Stand-in for the devices on the LAN: answers the 4416 probe and UPnP M-SEARCH on UDP, and serves each
// device's web interface (param.cgi, snapshot, reboot, firmware upload, factory reset) over HTTP with
// Basic authentication. Run: mono DeviceStub.exe devices.conf (inside the test LAN, stubs/lan.sh).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStub
{
    public class DeviceServer
    {
        public readonly List<StubDevice> Devices;
        private readonly byte[] m_Snapshot;

        public DeviceServer(IEnumerable<StubDevice> devices)
        {
            Devices = devices.ToList();
            using (Bitmap bitmap = new Bitmap(64, 48))
            using (MemoryStream stream = new MemoryStream())
            {
                Graphics.FromImage(bitmap).Clear(Color.SteelBlue);
                bitmap.Save(stream, ImageFormat.Jpeg);
                m_Snapshot = stream.ToArray();
            }
        }

        public static List<StubDevice> Load(string file)
        {
            return File.ReadAllLines(file).Where(line => line.Trim() != "" && !line.StartsWith("#")).Select(StubDevice.Parse).ToList();
        }

        public static void Main(string[] args)
        {
            new DeviceServer(Load(args.Length > 0 ? args[0] : "devices.conf")).Start();
            Console.WriteLine("Stand-in devices are up.");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            StartUdp(4416, AnswerProbe);
            StartUdp(1900, AnswerSearch);
            foreach (StubDevice device in Devices)
            {
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add(string.Format("http://*:{0}/", device.Port));
                listener.Start();
                StartThread(() => { while (true) Serve(device, listener.GetContext()); });
            }
        }

        private static void StartThread(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        private void StartUdp(int port, Func<byte[], IEnumerable<byte[]>> answer)
        {
            UdpClient udp = new UdpClient();
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.Client.Bind(new IPEndPoint(IPAddress.Any, port));
            StartThread(() =>
            {
                while (true)
                {
                    IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = udp.Receive(ref sender);
                    foreach (byte[] reply in answer(request))
                    {
                        udp.Send(reply, reply.Length, sender);
                    }
                }
            });
        }

        /// <summary>
        /// The 399-byte reply to the 8-byte probe "AvCm01\0\x14", one for each device.
        /// </summary>
        private IEnumerable<byte[]> AnswerProbe(byte[] request)
        {
            if (request.Length != 8 || Encoding.ASCII.GetString(request, 0, 6) != "AvCm01")
            {
                yield break;
            }
            foreach (StubDevice device in Devices)
            {
                byte[] reply = new byte[399];
                BitConverter.GetBytes(device.TypeCode).CopyTo(reply, 20);
                device.MAC.Split('-').Select(b => Convert.ToByte(b, 16)).ToArray().CopyTo(reply, 22);
                Put(reply, 28, 16, device.Model);
                Put(reply, 44, 16, device.Settings["ServerName"]);
                IPAddress.Parse(device.IP).GetAddressBytes().Reverse().ToArray().CopyTo(reply, 77);
                BitConverter.GetBytes((ushort)device.Port).CopyTo(reply, 81);
                Put(reply, 91, 36, device.Settings["Username"]);
                Put(reply, 127, 16, device.Settings["Password"]);
                Put(reply, 306, 32, device.Brand);
                Put(reply, 338, 30, device.Title);
                yield return reply;
            }
        }

        private static void Put(byte[] packet, int offset, int length, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            Array.Copy(bytes, 0, packet, offset, Math.Min(length, bytes.Length));
        }

        /// <summary>
        /// A root-device reply to an M-SEARCH for each device, pointing at its description.
        /// </summary>
        private IEnumerable<byte[]> AnswerSearch(byte[] request)
        {
            // Every M-SEARCH is answered with a root-device reply for each device, whatever its ST
            // line asks for. SSDP devices answer only a matching search target.
            if (!Encoding.ASCII.GetString(request).StartsWith("M-SEARCH"))
            {
                yield break;
            }
            foreach (StubDevice device in Devices)
            {
                yield return Encoding.ASCII.GetBytes(string.Format(
                    "HTTP/1.1 200 OK\r\nCACHE-CONTROL: max-age=1800\r\nST: upnp:rootdevice\r\nUSN: uuid:{0}::upnp:rootdevice\r\nLOCATION: http://{1}:{2}/description.xml\r\n\r\n",
                    Udn(device), device.IP, device.Port));
            }
        }

        private static string Udn(StubDevice device)
        {
            return "upnp-" + device.MAC.Replace("-", "").ToLower();
        }

        private void Serve(StubDevice device, HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.Trim('/');
            string reply;
            byte[] body = null;
            lock (device)
            {
                if (path == "description.xml")
                {
                    reply = Description(device);
                }
                else if (!Authorized(device, context.Request.Headers["Authorization"]))
                {
                    context.Response.StatusCode = 401;
                    context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"device\"");
                    reply = "";
                }
                else if (path == "cgi/jpg/image.cgi")
                {
                    context.Response.ContentType = "image/jpeg";
                    body = m_Snapshot;
                    reply = null;
                }
                else if (path == "cgi/admin/param.cgi")
                {
                    reply = Param(device, context.Request.QueryString);
                }
                else if (path == "cgi/admin/reboot.cgi")
                {
                    device.Reboots++;
                    reply = "Reboot=OK\r\n";
                }
                else if (path == "cgi/admin/reset.cgi")
                {
                    device.Resets++;
                    device.Reset("admin", "aldatec");
                    reply = "Reset=OK\r\n";
                }
                else if (path == "cgi/admin/upgrade.cgi" && context.Request.HttpMethod == "POST")
                {
                    MemoryStream firmware = new MemoryStream();
                    context.Request.InputStream.CopyTo(firmware);
                    device.Firmware = firmware.ToArray();
                    reply = "Upgrade=OK\r\n";
                }
                else
                {
                    context.Response.StatusCode = 404;
                    reply = "";
                }
            }
            body = body ?? Encoding.ASCII.GetBytes(reply);
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static bool Authorized(StubDevice device, string header)
        {
            string expected = Convert.ToBase64String(Encoding.ASCII.GetBytes(device.Settings["Username"] + ":" + device.Settings["Password"]));
            // The whole header must match exactly. HTTP treats the scheme name "Basic" as
            // case-insensitive, but this stub does not.
            return header == "Basic " + expected;
        }

        private static string Description(StubDevice device)
        {
            return string.Format(
                "<?xml version=\"1.0\"?>\r\n<root xmlns=\"urn:schemas-upnp-org:device-1-0\"><device><deviceType>{0}</deviceType>" +
                "<manufacturer>{1}</manufacturer><modelName>{2}</modelName><modelNumber>{3}</modelNumber><friendlyName>{4}</friendlyName>" +
                "<UDN>uuid:{5}</UDN><presentationURL>http://{6}:{7}/</presentationURL></device></root>",
                device.UpnpType, device.Brand, device.Model, device.Name, device.Title, Udn(device), device.IP, device.Port);
        }

        /// <summary>
        /// list (name=Key, or an access list's group), update (Key=Value for known keys), add and remove
        /// (an access list entry's Name and MAC). Each reply holds "Key=Value" lines, or "Access=name,mac"
        /// lines for an access list.
        /// </summary>
        private static string Param(StubDevice device, System.Collections.Specialized.NameValueCollection query)
        {
            StringBuilder reply = new StringBuilder();
            List<KeyValuePair<string, string>> accessList;
            device.AccessLists.TryGetValue(query["group"] ?? "", out accessList);
            string action = query["action"];
            if (action == "update")
            {
                foreach (string key in query.AllKeys.Where(k => k != "action" && k != "group" && device.Settings.ContainsKey(k)))
                {
                    device.Settings[key] = query[key];
                    reply.AppendFormat("{0}={1}\r\n", key, query[key]);
                }
                return reply.Append("Setting is completed.\r\n").ToString();
            }
            if (action == "list" && accessList == null)
            {
                string name = query["name"] ?? "";
                return device.Settings.ContainsKey(name) ? name + "=" + device.Settings[name] + "\r\n" : "";
            }
            if (accessList == null)
            {
                return "";
            }
            if (action == "add")
            {
                accessList.Add(new KeyValuePair<string, string>(query["Name"], query["MAC"]));
            }
            else if (action == "remove")
            {
                accessList.RemoveAll(entry => entry.Value == query["MAC"]);
            }
            foreach (KeyValuePair<string, string> entry in accessList)
            {
                reply.AppendFormat("Access={0},{1}\r\n", entry.Key, entry.Value);
            }
            return reply.ToString();
        }
    }
}
