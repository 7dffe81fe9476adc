/*
 * Carries the result of a camera operation to OnIPCameraDeviceSettingEvent subscribers through
 * read-only properties. The two-argument constructor is used for OK and Failed, with a message;
 * the three-argument one is used for Login, with both names. Fields the chosen constructor does
 * not set stay null, so Message is null on Login and the names are null on OK or Failed.
 */
using System;

namespace DeviceManager.Classes
{
    public class IPCameraDeviceSettingEventArgs : EventArgs
    {
        #region TYPE

        /// <summary>
        /// Login events carry names, and OK and Failed events carry a message.
        /// </summary>
        public enum TYPE
        {
            OK, Failed, Login
        }

        #endregion

        #region Private Data Member
        private TYPE m_Type;
        private string m_Message;
        private string m_DeviceName;
        private string m_ModelName;
        #endregion

        #region Constructor
        public IPCameraDeviceSettingEventArgs(TYPE type, string msg)
        {
            m_Type = type;
            m_Message = msg;
        }
        public IPCameraDeviceSettingEventArgs(TYPE type, string deviceName, string modelName)
        {
            m_Type = type;
            m_DeviceName = deviceName;
            m_ModelName = modelName;
        }
        #endregion

        #region Public Properties
        public string Message
        {
            get
            {
                return m_Message;
            }
        }
        public TYPE Type
        {
            get
            {
                return m_Type;
            }
        }
        public string DeviceName
        {
            get
            {
                return m_DeviceName;
            }
        }
        public string ModelName
        {
            get
            {
                return m_ModelName;
            }
        }
        #endregion
    }
}
