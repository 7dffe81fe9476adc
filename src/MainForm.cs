/*
 * The main window. It loads the device list from the file, shows one list-view line per device,
 * and hosts the access and security panels, which share the same Devices object with the device
 * monitor. Search results and monitor reports arrive off the UI thread and are re-posted to it.
 * The end of a search saves the file and notifies the panels. Save and Revert act on the selected
 * tab and the number of selected lines, and reboot, firmware update and reset run on a worker
 * thread before a dialog shows the outcome.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Components;
using Components.Definition;
using DeviceManager.Classes;
using DeviceManager.Panels;

namespace DeviceManager
{
    /// <summary>
    /// The device list, the buttons, and the access and security panels on two tabs.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// This object is shared by reference with both panels and the monitor, so list changes
        /// made here are seen by them.
        /// </summary>
        private Devices m_DeviceList = new Devices();
        private AutoIP m_AutoIP = new AutoIP();
        private BroadcastCenter m_BroadcastCenter = new BroadcastCenter();
        private SaveSetting m_SaveSetting = new SaveSetting();
        private DeviceMonitor m_DeviceMonitor;
        private ManageAccessPanel m_AccessPanel;
        private ManageSecurityPanel m_SecurityPanel;

        public MainForm()
        {
            InitializeComponent();
            // Paired with DeleteIpAddressToInterface in OnFormClosed.
            m_AutoIP.addAutoIP();
            // Must come before the panels and the monitor are built, because it may replace
            // m_DeviceList with a new object that they then receive.
            XmlParser.UpdateDeviceData(ref m_DeviceList);

            m_AccessPanel = new ManageAccessPanel(new Language(), UserType.Admin, m_DeviceList);
            m_SecurityPanel = new ManageSecurityPanel(new Language(), UserType.Admin, DeviceType.Camera, m_DeviceList);
            m_SecurityPanel.ShowMultipleCheck = false;
            m_AccessPanel.Dock = m_SecurityPanel.Dock = DockStyle.Fill;
            tabPage_Access.Controls.Add(m_AccessPanel);
            tabPage_Security.Controls.Add(m_SecurityPanel);
            // Both panels are subscribed so the "UpdateData" notification sent at the end of a
            // search reaches them.
            m_BroadcastCenter.SubscribeNotification(m_AccessPanel.event_customer);
            m_BroadcastCenter.SubscribeNotification(m_SecurityPanel.event_customer);

            m_DeviceMonitor = new DeviceMonitor(m_DeviceList);
            m_DeviceMonitor.DeviceMonitorPanelEvent += new ManageWirelessSetupPanel.ManageWirelessSetupPanelEventHandler(OnDeviceStatus);
            // Started here and stopped in OnFormClosed.
            m_DeviceMonitor.DoPingTimer();

            // Filling the lines in APList order keeps line i showing device i, which ShowDevice,
            // the selection handler and Save rely on.
            for (int index = 0; index < m_DeviceList.APList.Count; index++)
            {
                ShowDevice(index);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_DeviceMonitor.StopPingTimer();
            m_AutoIP.DeleteIpAddressToInterface();
            base.OnFormClosed(e);
        }

        private int FindDevice(string mac)
        {
            // Returns -1 when no device has this MAC; with duplicates the first match wins.
            return m_DeviceList.APList.FindIndex(device => device.MAC == mac);
        }

        /// <summary>
        /// Writes the device at index into the list view's line of the same index, adding the line when needed.
        /// </summary>
        private void ShowDevice(int index)
        {
            DeviceInformation device = m_DeviceList.APList[index];
            string[] texts = { string.IsNullOrEmpty(device.Title) ? device.DeviceName : device.Title, device.IP, device.MAC, device.Active ? "Active" : "Inactive" };
            // A line is added only when index equals the line count, so callers must pass an
            // existing index or the next one.
            if (index == listView_Devices.Items.Count)
            {
                // An item built from four empty strings already has the four sub-items that the
                // loop below writes into.
                listView_Devices.Items.Add(new ListViewItem(new string[texts.Length]));
            }
            for (int column = 0; column < texts.Length; column++)
            {
                listView_Devices.Items[index].SubItems[column].Text = texts[column];
            }
        }

        /// <summary>
        /// The monitor reports from a pool thread.
        /// </summary>
        private void OnDeviceStatus(object sender, ManageWirelessSetupPanelEventArgs e)
        {
            // Re-posts the same call to the UI thread and returns, so the body only runs there.
            if (InvokeRequired)
            {
                BeginInvoke(new ManageWirelessSetupPanel.ManageWirelessSetupPanelEventHandler(OnDeviceStatus), sender, e);
                return;
            }
            int index = FindDevice(e.MAC);
            if (index >= 0)
            {
                DeviceInformation device = m_DeviceList.APList[index];
                device.Active = e.Status;
                // The struct copy has to be stored back, or the Active change would be lost.
                m_DeviceList.APList[index] = device;
                ShowDevice(index);
            }
        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            // Stays disabled until the search's final event re-enables it.
            button_Search.Enabled = false;
            DeviceSearcher searcher = new DeviceSearcher();
            searcher.OnSearchEvent += new DeviceSearcher.SearchEventHandler(OnSearchEvent);
            searcher.Search();
        }

        /// <summary>
        /// A device answers each of the two probes, so a device with a listed MAC replaces the listed one.
        /// </summary>
        private void OnSearchEvent(object sender, SearchEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DeviceSearcher.SearchEventHandler(OnSearchEvent), sender, e);
                return;
            }
            // Any event type other than Device is taken as the end of the search.
            if (e.Type == SearchEventArgs.TYPE.Device)
            {
                int index = FindDevice(e.Device.MAC);
                if (index < 0)
                {
                    m_DeviceList.APList.Add(e.Device);
                    index = m_DeviceList.APList.Count - 1;
                }
                else
                {
                    m_DeviceList.APList[index] = e.Device;
                }
                ShowDevice(index);
                return;
            }
            // Order: save the file, tell the panels to reload, refresh the monitor's list, then
            // allow a new search.
            XmlParser.SaveDeviceData(m_DeviceList);
            m_BroadcastCenter.SendNotification("UpdateData");
            m_DeviceMonitor.updateDeviceList();
            button_Search.Enabled = true;
        }

        private void listView_Devices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The security panel shows its multiple check only while more than one line is
            // selected.
            m_SecurityPanel.ShowMultipleCheck = listView_Devices.SelectedIndices.Count > 1;
            // With zero or several lines selected, the panels keep the device they were last
            // given.
            if (listView_Devices.SelectedIndices.Count == 1)
            {
                DeviceInformation device = m_DeviceList.APList[listView_Devices.SelectedIndices[0]];
                m_AccessPanel.Device = device;
                m_SecurityPanel.Device = device;
            }
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            // With several lines selected the security settings are saved whatever tab is shown:
            // read once from the panel, then applied to each selected device.
            if (listView_Devices.SelectedIndices.Count > 1)
            {
                ManageSecuritySetttingValue value = m_SecurityPanel.GetSetting();
                foreach (int index in listView_Devices.SelectedIndices)
                {
                    m_SaveSetting.SaveWirelessSecuritySetting(value, m_DeviceList.APList[index]);
                }
            }
            else if (listView_Devices.SelectedIndices.Count == 1 && tabControl.SelectedTab == tabPage_Access)
            {
                m_AccessPanel.SaveSettting();
            }
            else if (listView_Devices.SelectedIndices.Count == 1)
            {
                m_SecurityPanel.SaveSettting();
            }
        }

        private void button_Revert_Click(object sender, EventArgs e)
        {
            // Only the tab decides which panel reverts, whatever the selection.
            if (tabControl.SelectedTab == tabPage_Access)
            {
                m_AccessPanel.RevertSettting();
            }
            else
            {
                m_SecurityPanel.RevertSettting();
            }
        }

        private void button_Reboot_Click(object sender, EventArgs e)
        {
            RunOnDevice(m_SaveSetting.RebootThread, "Reboot");
        }

        private void button_Firmware_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Stored before the worker starts, so UpdateFWThread can read it.
                m_SaveSetting.FirmwareName = dialog.FileName;
            }
            RunOnDevice(m_SaveSetting.UpdateFWThread, "Firmware update");
        }

        private void button_Reset_Click(object sender, EventArgs e)
        {
            RunOnDevice(m_SaveSetting.ResetFactoryThread, "Factory reset");
        }

        /// <summary>
        /// Runs the action for the selected device off the UI thread, then lists the returned device and
        /// says whether the device accepted.
        /// </summary>
        private void RunOnDevice(Func<object, DeviceInformation> action, string title)
        {
            // Exactly one selected line is required; otherwise nothing happens.
            if (listView_Devices.SelectedIndices.Count != 1)
            {
                return;
            }
            int index = listView_Devices.SelectedIndices[0];
            // Index and device are captured on the UI thread, and the worker receives this struct
            // copy.
            DeviceInformation device = m_DeviceList.APList[index];
            new Thread(() =>
            {
                // Runs on the new thread, so a slow device does not block the window.
                DeviceInformation result = action(device);
                // The result is applied on the UI thread: it replaces the list entry, refreshes
                // its line and shows a modal message.
                BeginInvoke(new MethodInvoker(() =>
                {
                    m_DeviceList.APList[index] = result;
                    ShowDevice(index);
                    WaitingForm form = new WaitingForm(title);
                    // NeedUpdate on the returned record decides which message is shown.
                    form.ShowText = result.IP + (result.NeedUpdate ? ": the device accepted." : ": the device did not accept.");
                    form.FlickerDot = false;
                    form.ShowDialog(this);
                    form.Dispose();
                }));
            }).Start();
        }
    }
}
