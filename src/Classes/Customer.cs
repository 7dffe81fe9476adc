/*
 * Keeps a device list and refreshes it through XmlParser.UpdateDeviceData whenever a notification
 * carrying exactly "UpdateData" arrives; other messages are ignored.
 */
using System;
using System.Windows.Forms;

namespace DeviceManager.Classes
{
    /// <summary>
    /// Observer. Receive news from BroadcastCenter
    /// </summary>
     public class Customer : IObserver
    {
         private Components.Definition.Devices c_DeviceList;
         private string customer_name;

        public Customer( ref Components.Definition.Devices m_DeviceList, string name)
         {
             c_DeviceList = m_DeviceList;
             customer_name = name;
         }

         public Components.Definition.Devices getDeviceList()
         {
              return c_DeviceList;
         }
         

        // =================================================================
        // Receiving the news notification from BroadcastCenter
        // =================================================================
        public void Update(String pMessage)
        {
            // The comparison is exact and case-sensitive, so "updatedata" does not trigger a
            // refresh.
            if (pMessage.Equals("UpdateData"))
            {
                updateDeviceInfo();
            }
        }

        public void updateDeviceInfo()
        {
            // The field is passed by ref, so whatever UpdateDeviceData writes to it is what
            // getDeviceList returns afterwards.
            Components.XmlParser.UpdateDeviceData(ref c_DeviceList);
        }
    }
}
