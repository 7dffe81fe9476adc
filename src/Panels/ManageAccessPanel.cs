/*
 * A settings panel that shows and edits one device's access-control mode and a list of up to 14
 * MAC addresses entered in fixed text boxes. Setting Device reloads that device from the shared
 * device list and tests the host on a background thread; the result returns through
 * OnSettingEvent, which selects the mode and fills the boxes from the device's allow or reject
 * list. SaveSettting writes the mode, then compares the boxes with the device's list and sends
 * only deletions and additions. The mode combo box enables or greys out the whole box grid, and
 * each box's key filter caps its input at 17 bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Components.Definition;
using DeviceManager.Classes;

namespace DeviceManager.Panels
{
    public partial class ManageAccessPanel : UserControl
    {
        #region Members
        private DeviceInformation m_Device;                                     // Device profile
        public Customer event_customer;
        private Language m_Language;                                            // Language Definition
        private WaitingForm m_WaitingForm;                                      // Loadingform
        private WirelessDeviceSetting m_WirelessDeviceSetting;                  // Interface to get wireless device setting.
        private Devices m_DeviceList;
        /// <summary>
        /// The list last read from or returned by the device for the current mode; it stays null
        /// until a list is read, and while null SaveSettting saves only the mode.
        /// </summary>
        private System.Collections.Generic.List<WirelessDeviceSetting.AccessInformation> m_AccessList = null;
        #endregion
        public DeviceInformation Device
        {
            get                 // 取得資料
            {
                return m_Device;
            }
            set                 // 設定資料
            {
                // Assigning the device starts an asynchronous reload, so the boxes are filled
                // later, when OnSettingEvent runs.
                m_Device = value;
                ShowDeviceInformation(m_Device);
            }
        }

        public void SaveSettting()
        {
            if (m_WirelessDeviceSetting == null)
            {
                // Built here only when the panel is saved before any device was shown; unlike
                // ShowDeviceInformation, this path attaches no event handler.
                m_WirelessDeviceSetting = new WirelessDeviceSetting(m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(), m_Device.Username, m_Device.Password);
            }
            else
            {
                m_WirelessDeviceSetting.UpdateInfromation(m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(), m_Device.Username, m_Device.Password);
            }

            // Checked synchronously, so a device that cannot be reached gets neither the mode nor
            // any list change.
            if (!m_WirelessDeviceSetting.testHostBeforeSave())
            {
                showConnectFail();
                return;
            }
            string result = m_WirelessDeviceSetting.SetAccessControlMode(this.comboBox_ControlMode.Text);
            // Selects the mode string the device reports back after saving, which also triggers
            // comboBox_ControlMode_SelectedIndexChanged and so enables or disables the boxes.
            this.comboBox_ControlMode.SelectedIndex = this.comboBox_ControlMode.Items.IndexOf(result);
            showSaveOK();
            if (m_AccessList != null)                                                                                                                                                           //如果m_AccessList不為null
            {
                // The list of the mode just saved is read again, so after a switch between Allow
                // and Reject the boxes are compared with that mode's list, not the one loaded.
                if (this.comboBox_ControlMode.Text == "Allow")
                {
                    m_AccessList = m_WirelessDeviceSetting.GetAccessAllowList();
                }
                else if (this.comboBox_ControlMode.Text == "Reject")
                {
                    m_AccessList = m_WirelessDeviceSetting.GetAccessRejectList();
                }
                // Collects the boxes' MACs that are not in the device's list; these are added
                // after the deletions below.
                List<DeviceManager.Classes.WirelessDeviceSetting.AccessInformation> newlist = new System.Collections.Generic.List<WirelessDeviceSetting.AccessInformation>();                    //建立一個有瑱空值的list
                // A copy, so that matched entries can be removed without altering m_AccessList;
                // whatever remains after the loop is present on the device but in no box.
                System.Collections.Generic.List<WirelessDeviceSetting.AccessInformation> oldlist = new System.Collections.Generic.List<WirelessDeviceSetting.AccessInformation>(m_AccessList);
                for (int i = 0; i < 14; i++)
                {
                    string mac = GetControlByName(tableLayoutPanel_AllowList, "textBox_MAC" + (i + 1).ToString()).Text;
                    // Empty boxes and text that is not a MAC are skipped, so clearing a box
                    // deletes its entry from the device.
                    if (!IsMacFormat(mac))
                    {
                        continue;
                    }
                    bool isNewData = true;
                    for (int j = 0; j < oldlist.Count; j++)
                    {
                        // Only the first equal entry is removed, so a MAC typed into two boxes
                        // matches once and its second copy is treated as new. The comparison is
                        // case-sensitive, so "00-1a-..." does not match a stored "00-1A-...".
                        if (mac == oldlist[j].MAC)
                        {
                            oldlist.RemoveAt(j);
                            isNewData = false;
                            break;
                        }
                    }
                    if (isNewData == true)
                    {
                        WirelessDeviceSetting.AccessInformation data = new WirelessDeviceSetting.AccessInformation();
                        // The entry name is the mode text plus the current tick count, for example
                        // "Allow_638..." for a MAC added in Allow mode.
                        data.Name = this.comboBox_ControlMode.Text + "_" + DateTime.Now.Ticks.ToString();
                        data.MAC = mac;
                        newlist.Add(data);
                    }
                }

                // In Disable mode neither branch runs, so no entry is deleted or added.
                for (int k = 0; k < oldlist.Count; k++)
                {
                    if (this.comboBox_ControlMode.Text == "Allow")
                    {
                        // Each call replaces m_AccessList with the list the call returns, so after
                        // both loops it holds the device's list as of the last change.
                        m_AccessList = m_WirelessDeviceSetting.DeleteAccessAllowList(oldlist[k].Name, oldlist[k].MAC);
                    }
                    else if (this.comboBox_ControlMode.Text == "Reject")
                    {
                        m_AccessList = m_WirelessDeviceSetting.DeleteAccessRejectList(oldlist[k].Name, oldlist[k].MAC);
                    }
                }

                for (int l = 0; l < newlist.Count; l++)
                {
                    if (this.comboBox_ControlMode.Text == "Allow")
                    {
                        m_AccessList = m_WirelessDeviceSetting.AddAccessAllowList(newlist[l].Name, newlist[l].MAC);
                    }
                    else if (this.comboBox_ControlMode.Text == "Reject")
                    {
                        m_AccessList = m_WirelessDeviceSetting.AddAccessRejectList(newlist[l].Name, newlist[l].MAC);
                    }
                }
                // The boxes are cleared in every mode and refilled only for Allow or Reject, so in
                // Disable they stay empty.
                ClearList();                                                                                                                                                                        //更新畫面
                //select is allow and reject update list
                if (this.comboBox_ControlMode.SelectedIndex > 0)
                {
                    UpdateList(m_AccessList);
                }
            }
        }
        /// <summary>
        /// Shows a modal message; ShowDialog blocks until the user closes it, and the form is
        /// disposed afterwards.
        /// </summary>
        public void showConnectFail()
        {
            WaitingForm mForm = new WaitingForm("Device connecting failed.");
            mForm.ShowText = "Device connecting failed";
            mForm.FlickerDot = false;
            mForm.ShowDialog();
            mForm.Close();
            mForm.Dispose();
            mForm = null;
        }
        public void showSaveOK()
        {
            WaitingForm mForm = new WaitingForm("OK");
            mForm.ShowText = "OK";
            mForm.FlickerDot = false;
            mForm.ShowDialog();
            mForm.Close();
            mForm.Dispose();
            mForm = null;
        }
        /// <summary>
        /// Discards unsaved edits by starting the same asynchronous reload as assigning Device.
        /// </summary>
        public void RevertSettting()
        {
            ShowDeviceInformation(Device);
        }

        #region Constructor
        private UserType m_UserType = UserType.Admin;
        public ManageAccessPanel(Language language, UserType userType, Devices DeviceList)
        {
            InitializeComponent();
            for (int Index = 0; Index < 14; Index++)
            {
                // The boxes are found by their designer names, which count from 1, hence Index +
                // 1.
                GetControlByName(tableLayoutPanel_AllowList, "textBox_MAC" + (Index + 1).ToString()).KeyPress += new KeyPressEventHandler(textBox_KeyPress);
            }
            this.m_DeviceList = DeviceList;
            // The Customer object is the source that ShowDeviceInformation later asks for a fresh
            // device list.
            this.event_customer = new Customer(ref this.m_DeviceList, "Access");
            for (int Count = 0; Count < this.m_DeviceList.APList.Count; Count++)
            {
                if (this.m_DeviceList.APList[Count].MAC == this.m_Device.MAC)
                {
                    this.m_Device = this.m_DeviceList.APList[Count];
                }
            }

            this.m_Language = language;
            m_UserType = userType;
        }
        #endregion Constructor

        #region Private methods

        private void ShowDeviceInformation(DeviceInformation device)
        {
            if (device.IP == "" || device.IP == null)                                   // when the device IP is empty, do not display
            {
                return;
            }
            //將此Port中的Device從m_DeviceList裡重新讀取一次
            this.m_DeviceList = event_customer.getDeviceList();
            for (int Count = 0; Count < this.m_DeviceList.APList.Count; Count++)
            {
                if (this.m_DeviceList.APList[Count].MAC == device.MAC)
                {
                    device = this.m_DeviceList.APList[Count];
                    this.m_Device = device;
                }

            }

            if (m_WirelessDeviceSetting == null)
            {
                m_WirelessDeviceSetting = new WirelessDeviceSetting(device.IP, device.Auto_IP, device.HttpPort.ToString(), device.Username, device.Password);
                // The handler is attached only when the object is created, so repeated reloads do
                // not add further subscriptions.
                m_WirelessDeviceSetting.OnWirelessDeviceSettingEvent += new WirelessDeviceSetting.WirelessDeviceSettingEventHandler(OnSettingEvent);
            }
            else
            {
                m_WirelessDeviceSetting.UpdateInfromation(device.IP, device.Auto_IP, device.HttpPort.ToString(), device.Username, device.Password);
            }
            // The host test runs off the UI thread so the panel does not block; its outcome is
            // reported through OnWirelessDeviceSettingEvent.
            System.Threading.Thread myThread = new System.Threading.Thread(DoTesting);
            myThread.Start();
        }

        private void DoTesting()
        {
            m_WirelessDeviceSetting.TestingHost();
        }

        /// <summary>
        /// Handle each event from interface.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSettingEvent(object sender, WirelessDeviceSettingEventArgs e)
        {
            // Events raised from the testing thread are re-sent to the UI thread with Invoke,
            // because the combo box and text boxes may only be changed there.
            if (this.InvokeRequired)
            {
                this.Invoke(new WirelessDeviceSetting.WirelessDeviceSettingEventHandler(OnSettingEvent), new object[] { sender, e });
                return;
            }
            switch (e.Type)
            {
                case WirelessDeviceSettingEventArgs.TYPE.OK:
                    string result = m_WirelessDeviceSetting.GetAccessControlMode();
                    int index = this.comboBox_ControlMode.Items.IndexOf(result);
                    // A mode string not among the combo box items gives index -1, which falls back
                    // to 0, "Disable".
                    this.comboBox_ControlMode.SelectedIndex = index >= 0 ? index : 0;
                    if (this.comboBox_ControlMode.Text == "Allow")
                    {
                        m_AccessList = m_WirelessDeviceSetting.GetAccessAllowList();
                    }
                    else if (this.comboBox_ControlMode.Text == "Reject")
                    {
                        m_AccessList = m_WirelessDeviceSetting.GetAccessRejectList();
                    }
                    // In Disable mode no list is read here, so UpdateList shows whatever
                    // m_AccessList last held.
                    UpdateList(m_AccessList);
                    break;
                case WirelessDeviceSettingEventArgs.TYPE.Failed:
                    m_WaitingForm = new WaitingForm("Loading");
                    m_WaitingForm.FlickerDot = false;
                    m_WaitingForm.ShowText = "Device connecting failed.";
                    m_WaitingForm.ButtonText = "OK";
                    m_WaitingForm.ShowDialog();
                    m_WaitingForm.Close();
                    m_WaitingForm.Dispose();
                    break;
                default:
                    break;
            }
        }
        #endregion

        private void ClearList()
        {
            //清空Edit控制項裡的內容
            for (int index = 0; index < 14; index++)
            {
                GetControlByName(tableLayoutPanel_AllowList, "textBox_MAC" + (index + 1).ToString()).Text = "";
            }
        }

        /// <summary>
        /// Fills box n with the MAC of entry n-1, starting at textBox_MAC1; boxes after the last
        /// entry keep their text, which is why SaveSettting calls ClearList first.
        /// </summary>
        private void UpdateList(System.Collections.Generic.List<WirelessDeviceSetting.AccessInformation> list)
        {
            if (m_AccessList != null)
            {
                for (int Index = 0; Index < m_AccessList.Count; Index++)
                {
                    GetControlByName(tableLayoutPanel_AllowList, "textBox_MAC" + (Index + 1).ToString()).Text = list[Index].MAC;
                }
            }
        }

        /// <summary>
        /// Searches only the parent's direct children and returns the first control with that name,
        /// or null when none matches.
        /// </summary>
        private Control GetControlByName(Control parent, string Name)
        {
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl.Name == Name)
                {
                    return ctrl;
                }
            }
            return null;
        }

        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Raises the panel's own KeyPress event as well, before the box's key is filtered.
            base.OnKeyPress(e);
            TextBox txt = sender as TextBox;
            if (txt.ReadOnly == true)
                return;

            int MaxLength = 0;

            if (txt != null)
            {
                MaxLength = 17; //若為Edit方式, 則規定此物件的文字字串最大長度為17 Char
            }
            // Lengths are counted in bytes of code page 950, so the 17-byte cap equals 17
            // characters for hex digits and hyphens.
            byte[] AllTextByteLength = System.Text.Encoding.GetEncoding(950).GetBytes(txt.Text + e.KeyChar.ToString());//取出含有最後按鍵後的所有文字的Byte長度(分上下兩段,此為上段)
            byte[] SelectTextByteLength = System.Text.Encoding.GetEncoding(950).GetBytes(txt.SelectedText);//取出選取的文字的Byte長度(分上下兩段,此為上段)

            // Selected text will be replaced by the key, so its bytes are subtracted. Example: a
            // full 17-character MAC plus one key gives 18 - 0 = 18 > 17 and the key is dropped;
            // with two characters selected it gives 16 and the key is accepted.
            if ((AllTextByteLength.Length - SelectTextByteLength.Length) > MaxLength)
            {
                e.Handled = true;
            }
            // Backspace is let through even when the text is at the cap, so a full box can still
            // be shortened.
            if (e.KeyChar == ((char)(Keys.Back)))     //允許使用者能啟用 KeyBack
                e.Handled = false;
        }

        private bool IsMacFormat(string text)
        {
            bool Result = false;
            // Case-insensitive: six pairs of hex digits, each followed by a hyphen or the end of
            // the text, as in "00-1A-2B-3C-4D-5E"; colon-separated or undivided forms do not
            // match.
            if (Regex.IsMatch(text, @"^(?in)([\da-f]{2}(-|$)){6}$"))
                Result = true;
            return Result;
        }

        private void comboBox_ControlMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Enabling first means that any index other than 0, including -1 when nothing is
            // selected, leaves the boxes enabled.
            MACEnabled(true);
            ComboBox comboBox = sender as ComboBox;
            switch (comboBox.SelectedIndex)
            {
                case 0:     //Disable
                    MACEnabled(false);
                    break;
                case 1:     //Allow
                case 2:     //Reject
                    break;
            }
        }

        private void MACEnabled(bool enabled)
        {
            // Disabling the table disables all 14 boxes it holds, and the grey background marks
            // them as inactive.
            this.tableLayoutPanel_AllowList.Enabled = enabled;

            Color BackColor = Color.White;
            if (enabled == false)
            {
                BackColor = Color.WhiteSmoke;
            }
            textBox_MAC1.BackColor =
            textBox_MAC2.BackColor =
            textBox_MAC3.BackColor =
            textBox_MAC4.BackColor =
            textBox_MAC5.BackColor =
            textBox_MAC6.BackColor =
            textBox_MAC7.BackColor =
            textBox_MAC8.BackColor =
            textBox_MAC9.BackColor =
            textBox_MAC10.BackColor =
            textBox_MAC11.BackColor =
            textBox_MAC12.BackColor =
            textBox_MAC13.BackColor =
            textBox_MAC14.BackColor = BackColor;
        }
    }
}
