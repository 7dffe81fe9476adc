using System;

namespace DeviceManager.Classes
{
    /// <summary>
    /// Carries the result of a host test (OK or Failed) and its message.
    /// </summary>
    public class WirelessDeviceSettingEventArgs : EventArgs
    {
        public enum TYPE
        {
            OK, Failed
        }

        private TYPE m_Type;
        private string m_Message;

        public WirelessDeviceSettingEventArgs(TYPE type, string msg)
        {
            m_Type = type;
            m_Message = msg;
        }

        public string Message
        {
            get { return m_Message; }
        }

        public TYPE Type
        {
            get { return m_Type; }
        }
    }
}
