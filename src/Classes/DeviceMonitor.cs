using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace DeviceManager.Classes
{
    /// <summary>
    /// This class is designed to monitor devices connected to server
    /// Once we lose connection with devices, we need to raise an alert
    /// 
    /// Basic Thought:
    /// 1. we use ping to message the target, and if the target respond, 
    /// meaning we can still reach the device
    /// 
    /// 2. we used a System.Timers.Timer object to keep doing ping devices one by one
    /// 
    /// </summary>
    class DeviceMonitor
    {
        public delegate void DeviceMonitorEventHandler(object sender, Panels.ManageWirelessSetupPanelEventArgs e);
        public event Panels.ManageWirelessSetupPanel.ManageWirelessSetupPanelEventHandler DeviceMonitorPanelEvent;
        /// <summary>
        /// Static, so every DeviceMonitor instance shares the list last passed to a constructor.
        /// </summary>
        static private Components.Definition.Devices m_DeviceList;
        private System.Timers.Timer pingTimer;
       public DeviceMonitor(Components.Definition.Devices DeviceList)
       {
            m_DeviceList = DeviceList;
       }

       #region Methods

       public void DoPingThread()
       {
           new Thread(() => DoPing(null, null)).Start();
       }

        /// <summary>
        /// Create a new timer and begin
        /// </summary>
       public void DoPingTimer()
       {
           // Elapsed fires every 30 seconds on a thread pool thread, so subscribers must marshal
           // to the UI thread themselves.
           pingTimer = new System.Timers.Timer(30000);
           pingTimer.Elapsed += new ElapsedEventHandler(DoPing);
           pingTimer.Interval = 30000;
           pingTimer.Start();

       }

        /// <summary>
        /// Stop the running time
        /// </summary>
       public void StopPingTimer()
       {
           // Throws if DoPingTimer has not been called, since pingTimer is created only there.
           pingTimer.Stop();
       }

        /// <summary>
        /// start pingtimer
        /// </summary>
       public void StartPingTimer()
       {
           pingTimer.Start();
       }

        /// <summary>
        /// Update the device list, in case of losting device after stating pingtimer
        /// </summary>
       public void updateDeviceList()
       {
           // Stopped during the reload so an Elapsed callback is less likely to run on a
           // half-updated list; one already running is not waited for.
           pingTimer.Stop();
           Components.XmlParser.UpdateDeviceData(ref m_DeviceList);
           pingTimer.Start();
       }

        /// <summary>
        /// Where we ping the device one by one, by calling Ping().send(IP-ADDRESS)
        /// and raise an event with the device's reachability status.
        /// </summary>
       private void DoPing(object source, ElapsedEventArgs e)
       {
           // Pings are sent one after another, so one round takes up to the sum of each device's
           // timeout and can overlap the next tick. Each round keeps its own copy of the device.
           Components.Definition.DeviceInformation tempDevice;
           Ping pingSender = new Ping();
           for (int i = 0; i < m_DeviceList.APList.Count; i++)
           {
               if (!string.IsNullOrEmpty(m_DeviceList.APList[i].Auto_IP))
               {
                   //ping attempts
                   // An address that cannot be pinged counts as unreachable, and the round goes on.
                   PingReply reply = null;
                   try
                   {
                       reply = pingSender.Send(m_DeviceList.APList[i].Auto_IP);
                   }
                   catch (System.Exception)
                   {
                   }
                   if (reply != null && reply.Status == IPStatus.Success)
                   {
                       tempDevice = m_DeviceList.APList[i];
                       tempDevice.Active = true;
                       // The element is read, changed and written back, which suits a struct
                       // element that cannot be edited in place.
                       m_DeviceList.APList[i] = tempDevice;
                       if (DeviceMonitorPanelEvent != null)
                       {
                           DeviceMonitorPanelEvent(this, new Panels.ManageWirelessSetupPanelEventArgs(Panels.ManageWirelessSetupPanelEventArgs.TYPE.UpdateDeviceStatus, m_DeviceList.APList[i].MAC, true));

                       }
                   }
                   else if (reply == null || reply.Status != IPStatus.Success)
                   {
                       tempDevice = m_DeviceList.APList[i];
                       tempDevice.Active = false;
                       m_DeviceList.APList[i] = tempDevice;

                       if (DeviceMonitorPanelEvent != null)
                       {
                           DeviceMonitorPanelEvent(this, new Panels.ManageWirelessSetupPanelEventArgs(Panels.ManageWirelessSetupPanelEventArgs.TYPE.UpdateDeviceStatus, m_DeviceList.APList[i].MAC, false));
                       }
                   }
               }
           }
           pingSender.Dispose();
       }

       #endregion
    }
}
