using System;
using System.IO;
using System.Xml.Serialization;

namespace Components
{
    /// <summary>
    /// Reads and writes the device-list file that lies beside the program.
    /// </summary>
    public static class XmlParser
    {
        public static readonly string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceList.xml");
        private static readonly XmlSerializer m_Serializer = new XmlSerializer(typeof(Definition.Devices));

        /// <summary>
        /// Replaces the list with a new one read from the file. With no file yet, the list stays as it is.
        /// </summary>
        public static void UpdateDeviceData(ref Definition.Devices deviceList)
        {
            if (!File.Exists(FileName))
            {
                return;
            }
            using (FileStream stream = File.OpenRead(FileName))
            {
                deviceList = (Definition.Devices)m_Serializer.Deserialize(stream);
            }
        }

        public static void SaveDeviceData(Definition.Devices deviceList)
        {
            using (FileStream stream = File.Create(FileName))
            {
                m_Serializer.Serialize(stream, deviceList);
            }
        }
    }
}
