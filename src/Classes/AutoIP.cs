using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace DeviceManager.Classes
{
    /// <summary>
    /// Adds a temporary link-local address to the interface that carries the local 192.x address,
    /// after an ARP probe finds the random address unanswered.
    /// </summary>
    public class AutoIP
    {
        private static readonly Random rnd = new Random();
        private int nteContext = 0;
        /// <summary>
        /// Set by AddIPAddress and needed by DeleteIPAddress, so only the address added most
        /// recently can be removed.
        /// </summary>
        private IntPtr ptrNteContext;

        [DllImport("iphlpapi.dll", SetLastError = true, ExactSpelling = false)]
        private static extern uint AddIPAddress(uint address, uint ipMask, int ifIndex, out IntPtr nteContext, out IntPtr nteInstance);

        [DllImport("iphlpapi.dll", SetLastError = true, ExactSpelling = false)]
        private static extern uint DeleteIPAddress(IntPtr NTEContext);

        [DllImport("iphlpapi.dll", SetLastError = true)]
        private static extern uint SendARP(int destIp, int srcIp, byte[] macAddr, ref uint physicalAddrLen);

        public IPAddress GetBroadcastAddress(IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
            {
                // IPv4 and IPv6 byte lengths differ, so a mismatched pair falls back to
                // 255.255.255.255.
                return IPAddress.Broadcast;
            }

            byte[] broadcast = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcast.Length; i++)
            {
                broadcast[i] = (byte)(ipAdressBytes[i] | (subnetMaskBytes[i] ^ 255));
            }

            return new IPAddress(broadcast);
        }

        public IPAddress GetNetworkAddress(IPAddress address, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = address.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length != subnetMaskBytes.Length)
            {
                return address;
            }

            byte[] broadcast = new byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcast.Length; i++)
            {
                broadcast[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
            }

            return new IPAddress(broadcast);
        }

        public bool IsInSameSubnet(IPAddress address2, IPAddress address, IPAddress subnetMask)
        {
            IPAddress network1 = GetNetworkAddress(address, subnetMask);
            IPAddress network2 = GetNetworkAddress(address2, subnetMask);
            // Both addresses are reduced with the same mask, so the order of the arguments does
            // not matter.
            return network1.Equals(network2);
        }

        /// <summary>
        /// Gets the local IP and subnet mask of the computer.
        /// </summary>
        /// <param name="local_ip">The reference to a IPAddress where the IP address will be stored.</param>
        /// <param name="submask">The reference to a IPAddress where the subnet mask will be stored.</param>
        public void getLocalIP_Mask(ref IPAddress local_ip, ref IPAddress submask)
        {
            foreach (NetworkInterface netInter in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation unicastIPAdd in netInter.GetIPProperties().UnicastAddresses)
                {
                    if (unicastIPAdd.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        // Only the first IPv4 address of the first interface that has one is
                        // returned; if none exists both refs keep their old values.
                        submask = unicastIPAdd.IPv4Mask;
                        local_ip = unicastIPAdd.Address;
                        return;
                    }
                }
            }
        }

		//function to get local ip address
        public static string localIPAddress()
        {
            IPHostEntry host;
            string localIP = "";
            host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                localIP = ip.ToString();
                System.String[] arrIP;
                arrIP = localIP.Split('.');

                // Only an IPv4 address whose first octet is 192 is accepted; when none is found
                // the method returns null.
                if (ip.AddressFamily.ToString() == "InterNetwork" && arrIP[0] == "192")
                {
                    break;
                }
                // Cleared on every miss so the last address tried is not returned by mistake.
                localIP = null;
            }
            return localIP;
	    }

        /// <summary>
        /// Returns the index of the interface, which ip address match with the local ip address.
        /// </summary>
        /// <returns>The index of the interface. If no interface is found then it returns -1.</returns>
        public int getIfIndex()
        {
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

            string localAddress = localIPAddress();
            // Without a 192.x local address no interface can be matched, so -1 is returned before
            // parsing.
            if (string.IsNullOrEmpty(localAddress))
            {
                return -1;
            }
            IPAddress local_ip = IPAddress.Parse(localAddress);
            foreach (NetworkInterface netInt in networkInterfaces)
            {
                if (netInt.Supports(NetworkInterfaceComponent.IPv4))
                {
                    IPInterfaceProperties properties = netInt.GetIPProperties();
                    IPv4InterfaceProperties iPv4 = properties.GetIPv4Properties();
                    if (iPv4 != null)
                    {
                        foreach (UnicastIPAddressInformation unicastIPAdd in netInt.GetIPProperties().UnicastAddresses)
                        {
                            if (unicastIPAdd.Address.AddressFamily == AddressFamily.InterNetwork
                                && local_ip.Equals(unicastIPAdd.Address))
                            {
                                // The IPv4 index is the one AddIPAddress expects as its interface
                                // index.
                                return iPv4.Index;
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns an auto-assigned IP in the form "169.254.x.x".
        /// </summary>
        /// <returns>Returns the auto-generated IP in form of string.</returns>
        public string GetRandomIp()
        {
            // Third octet falls in 1..253 and fourth in 0..254 because Next excludes its upper
            // bound, e.g. 169.254.37.200.
            return string.Format("{0}.{1}.{2}.{3}", 169, 254, rnd.Next(1, 254), rnd.Next(0, 255));
        }

        /// <summary>
        /// Assigns an IP in addition to the original IP of the interface. It's only a temporary IP and
        /// will disappear after a reboot of the system.
        /// </summary>
        /// <param name="ipAddress">The IP to assign (e.g. "192.168.1.12").</param>
        /// <param name="subnetMask">The associated subnet mask (e.g. "255.255.255.0").</param>
        /// <returns>Returns 0 if successful, otherwise an error code.</returns>
        public uint AddIpAddressToInterface(string ipAddress, string subnetMask)
        {
            IPAddress local_ip = IPAddress.Parse(ipAddress);    // get IP as IPAddress
            IPAddress local_mask = IPAddress.Parse(subnetMask); // get Subnestmask as IPAddress
            ptrNteContext = new IntPtr(nteContext);
            int index;                                          // store the index temporarily
            // GetAddressBytes is in network order and AddIPAddress takes the raw in-memory value,
            // so the bytes are reinterpreted without swapping.
            uint lIpAddress = (uint)BitConverter.ToInt32(local_ip.GetAddressBytes(), 0);                // get IP as uint

            // get the index of interface with the local ip
            index = getIfIndex();
            if (index == -1)
            { return 1; } // no interface with the local ip found
            IntPtr NTEInstance;

            // ptrNteContext is overwritten here; a second successful call replaces the context of
            // the first address.
            return AddIPAddress(lIpAddress, (uint)BitConverter.ToInt32(local_mask.GetAddressBytes(), 0), index, out ptrNteContext, out NTEInstance);
        }      

		/// <summary>
		/// Tries at most ten random addresses and returns 0 on success, otherwise the last error,
		/// or 1 if every probe got an ARP reply.
		/// </summary>
		public uint addAutoIP()
		{
            uint test = 1;
            string RandomIP = null;
            bool IPCheckResult = false;
            int IP_Loop = 0;
            byte[] macAddr = new byte[6];
            // macLen is passed by ref and may be changed by SendARP, so later probes reuse
            // whatever length it left.
            uint macLen = (uint)macAddr.Length;
			while (!IPCheckResult && (IP_Loop < 10))
			{
                RandomIP = GetRandomIp();
                IP_Loop++;
                IPAddress SenderIP = System.Net.IPAddress.Parse(RandomIP);

                // A nonzero SendARP result means no host answered, so only then is the address
                // treated as free and assigned.
                if (SendARP(BitConverter.ToInt32(SenderIP.GetAddressBytes(), 0), 0, macAddr, ref macLen) != 0)
                {
                    if (RandomIP != null)
                    {
                        test = AddIpAddressToInterface(RandomIP, "255.255.0.0");
						if (test == 0)
						{
                            IPCheckResult = true;
							break;
						}
                    }
                }
			}
            return test;
		}

        /// <summary>
        /// Deletes the IP added with AddIpAddressToInterface.
        /// </summary>
        /// <returns>Returns 0 if successful, and 1 if an error occured.</returns>
        public uint DeleteIpAddressToInterface()
        {
            // Only the address from the last successful AddIpAddressToInterface call on this
            // instance is deleted.
            if (DeleteIPAddress(ptrNteContext) == 0)
            { return 0; }
            return 1;
        }
    }
}
