/*
 * Defines an event-handler delegate and the argument type it carries, which holds a kind, a MAC
 * string and a bool. All three are set once in the constructor and exposed only through get-only
 * properties, so a handler cannot change what the sender reported.
 */
using System;

namespace DeviceManager.Panels
{
    /// <summary>
    /// Holds the delegate through which DeviceMonitor reports a device's status.
    /// </summary>
    public class ManageWirelessSetupPanel
    {
        public delegate void ManageWirelessSetupPanelEventHandler(object sender, ManageWirelessSetupPanelEventArgs e);
    }

    public class ManageWirelessSetupPanelEventArgs : EventArgs
    {
        /// <summary>
        /// UpdateDeviceStatus is the only member, so a handler that switches on Type has one case
        /// to handle.
        /// </summary>
        public enum TYPE
        {
            UpdateDeviceStatus
        }

        private TYPE m_Type;
        private string m_MAC;
        private bool m_Status;

        public ManageWirelessSetupPanelEventArgs(TYPE type, string mac, bool status)
        {
            m_Type = type;
            m_MAC = mac;
            m_Status = status;
        }

        public TYPE Type
        {
            get { return m_Type; }
        }

        public string MAC
        {
            get { return m_MAC; }
        }

        public bool Status
        {
            get { return m_Status; }
        }
    }
}
