using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Components.Definition;
using DeviceManager.Classes;

namespace DeviceManager.Panels
{
    public class ManageSecurityPanel : UserControl
    {
        #region Variables

        private DeviceInformation m_Device;              // 設備資訊
        private bool m_ShowMultipleCheck;

        public Customer event_customer;                     // myself's customer object
        private Language m_Language;                         // 語系物件
        private WaitingForm m_WaitingForm;                      // waiting dialog
        private Devices m_DeviceList;               //Device's List
        private WirelessDeviceSetting m_WirelessDeviceSetting;       // Wireless device
        private ManageSecuritySetttingValue m_ManageSecuritySetttingValue; // Security Values
        #endregion

        /// <summary>
        /// 是否要顯示多選鈕
        /// <para>true:顯示多選鈕</para>
        /// <para>false:隱藏多選鈕</para>
        /// </summary>
        public bool ShowMultipleCheck
        {
            get
            {
                return m_ShowMultipleCheck;
            }
            set
            {
                m_ShowMultipleCheck = value;
                ShowMultiCheck(m_ShowMultipleCheck);
            }
        }

        /// <summary>
        /// 設定資訊
        /// </summary>
        public DeviceInformation Device
        {
            get
            {
                return m_Device;
            }
            set
            {
                //default
                m_Device = value;
                ShowDeviceInformation(m_Device);
            }

        }


        //Depart from ManageSecurityPanelEvent
        //---------------------------------------------------
        /// <summary>
        ///  儲存web1981的current setting
        /// </summary>
        public void SaveSettting()
        {
            if (m_WirelessDeviceSetting == null)
            {
                m_WirelessDeviceSetting = new WirelessDeviceSetting(
                    m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(),
                    m_Device.Username,
                    m_Device.Password);
            }
            else
            {
                m_WirelessDeviceSetting.UpdateInfromation(
                    m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(),
                    m_Device.Username,
                    m_Device.Password);

            }

            //befor save first check login could login or not
            if (!m_WirelessDeviceSetting.testHostBeforeSave())
            {
                showConnectFail();
                return;
            }

            //set Encryption type value
            string checkValue = m_WirelessDeviceSetting.SetSecurityEncryptionType(this.comboBox_Encryption.Text);
            this.comboBox_Encryption.SelectedIndex = this.comboBox_Encryption.Items.IndexOf(checkValue);


            //set correct value
            switch (this.comboBox_Encryption.SelectedIndex)
            {
                case 0:
                    //no select
                    break;
                case 1:
                    //WEP is selected
                    //check if pre-share key is correct
                    if (!CheckWEPPreShareKryValue(this.textBox_PreShareKey.Text))
                        return;

                    //set wep key1 len value
                    checkValue = m_WirelessDeviceSetting.SetSecurityWeplen(this.comboBox_Weplen.Text);
                    this.comboBox_Weplen.SelectedIndex = this.comboBox_Weplen.Items.IndexOf(checkValue);

                    //set wep kry type
                    checkValue = m_WirelessDeviceSetting.SetSecurityWepKeyType(this.comboBox_KeyFormat.Text);
                    this.comboBox_KeyFormat.SelectedIndex = this.comboBox_KeyFormat.Items.IndexOf(checkValue);

                    //set wep key
                    this.textBox_PreShareKey.Text = m_WirelessDeviceSetting.SetSecurityEncryptionWepKey1(this.textBox_PreShareKey.Text);
                    break;
                case 2:
                case 3:
                    //WPA2-PSK is selected
                    //check if pre-share key is correct
                    if (!CheckWPAPreShareKryValue(this.textBox_PreShareKey.Text))
                        return;

                    //set preshare key format ASCII or Hex
                    m_WirelessDeviceSetting.SetSecurityPresharekeyFormat(this.comboBox_KeyFormat.Text);
                    checkValue = m_WirelessDeviceSetting.GetSecurityPresharekeyFormat();
                    this.comboBox_KeyFormat.SelectedIndex = this.comboBox_KeyFormat.Items.IndexOf(checkValue);


                    //set WPA2 Cipher
                    checkValue = m_WirelessDeviceSetting.SetSecurityWPA2Cipher(this.comboBox_WPA2CipherSuite.Text);
                    this.comboBox_WPA2CipherSuite.SelectedIndex = this.comboBox_WPA2CipherSuite.Items.IndexOf(checkValue);

                    //set preshare key
                    this.textBox_PreShareKey.Text = m_WirelessDeviceSetting.SetSecurityEncryptionKey(this.textBox_PreShareKey.Text);
                    break;
            }


            //UPnP
            if (m_Device.ModelName == "AldaTec N.TOP")
            {
                this.checkBox_UPnP.Enabled = false;
            }
            else
            {
                this.checkBox_UPnP.Enabled = true;
                this.checkBox_UPnP.Checked = m_WirelessDeviceSetting.SetSystemUPnPEnable(this.checkBox_UPnP.Checked);
            }
            showSaveOK();
            return;
        }


        /// <summary>
        /// connect fail
        /// </summary>
        public void showConnectFail()
        {
            // Show wait dialog
            WaitingForm f = new WaitingForm("Device connecting failed.");
            f.ShowText = "Device connecting failed";
            f.FlickerDot = false;
            f.ShowDialog();
            f.Close();
            f.Dispose();
            f = null;
        }

        /// <summary>
        /// save completed
        /// </summary>
        public void showSaveOK()
        {
            // Show wait dialog
            WaitingForm f = new WaitingForm("OK");
            f.ShowText = "OK";
            f.FlickerDot = false;
            f.ShowDialog();
            f.Close();
            f.Dispose();
            f = null;
        }


        /// <summary>
        /// 取得設定值
        /// </summary>
        /// <returns></returns>
        public ManageSecuritySetttingValue GetSetting()
        {
            //setting values
            if (m_WirelessDeviceSetting == null)
            {
                m_WirelessDeviceSetting = new WirelessDeviceSetting(
                    m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(),
                    m_Device.Username,
                    m_Device.Password);
            }
            else
            {
                m_WirelessDeviceSetting.UpdateInfromation(
                    m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(),
                    m_Device.Username,
                    m_Device.Password);

            }

            //Encryption
            m_ManageSecuritySetttingValue.EncryptionisChecked = true;
            m_ManageSecuritySetttingValue.Encryption = this.comboBox_Encryption.Text;
            switch (this.comboBox_Encryption.SelectedIndex)
            {
                case 1:
                    //WEP is selected
                    //check if pre-share key is correct
                    m_ManageSecuritySetttingValue.EncryptionisChecked = CheckWEPPreShareKryValue(this.textBox_PreShareKey.Text);
                    if (m_ManageSecuritySetttingValue.EncryptionisChecked)
                    {
                        //Key Len
                        m_ManageSecuritySetttingValue.WPA2CipherSuiteisChanged = false;
                        m_ManageSecuritySetttingValue.KeyLen = this.comboBox_Weplen.Text;
                        //Key Format
                        m_ManageSecuritySetttingValue.KeyFormat = this.comboBox_KeyFormat.Text;
                        //PreShare key
                        m_ManageSecuritySetttingValue.PreShareKey = this.textBox_PreShareKey.Text;
                    }
                    break;
                case 2:
                case 3:
                    //WPA2-PSK is selected
                    //check if pre-share key is correct
                    m_ManageSecuritySetttingValue.EncryptionisChecked = CheckWPAPreShareKryValue(this.textBox_PreShareKey.Text);
                    if (m_ManageSecuritySetttingValue.EncryptionisChecked)
                    {
                        m_ManageSecuritySetttingValue.WPA2CipherSuiteisChanged = true;
                        //Key Format
                        m_ManageSecuritySetttingValue.KeyFormat = this.comboBox_KeyFormat.Text;
                        //WPA2 Cipher Suite
                        m_ManageSecuritySetttingValue.WPA2CipherSuite = this.comboBox_WPA2CipherSuite.Text;
                        //PreShare key
                        m_ManageSecuritySetttingValue.PreShareKey = this.textBox_PreShareKey.Text;
                    }
                    break;
            }
            return m_ManageSecuritySetttingValue;
        }


        /// <summary>
        /// WEP pre-share key value is correct?
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private bool CheckWEPPreShareKryValue(string val)
        {
            bool returnValue = true;
            if (this.comboBox_KeyFormat.Text == "ASCII")
            {
                if (this.comboBox_Weplen.Text == "64bit" && this.textBox_PreShareKey.Text.Length != 5)
                {
                    MessageBox.Show("Pre-Share Key's length wrong, the characters legth should be '5'.");
                    returnValue = false;
                }
                if (this.comboBox_Weplen.Text == "128bit" && this.textBox_PreShareKey.Text.Length != 13)
                {
                    MessageBox.Show("Pre-Share Key's length wrong, the characters legth should be '13'.");
                    returnValue = false;
                }
            }
            if (this.comboBox_KeyFormat.Text == "HEX")
            {
                if (this.comboBox_Weplen.Text == "64bit" && this.textBox_PreShareKey.Text.Length != 10)
                {
                    MessageBox.Show("Pre-Share Key's length wrong, the characters legth should be '10'.");
                    returnValue = false;
                }
                if (this.comboBox_Weplen.Text == "128bit" && this.textBox_PreShareKey.Text.Length != 26)
                {
                    MessageBox.Show("Pre-Share Key's length wrong, the characters legth should be '26'.");
                    returnValue = false;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// WPA pre-share key value is corret?
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private bool CheckWPAPreShareKryValue(string val)
        {
            bool returnValue = true;
            if (this.comboBox_KeyFormat.Text == "Passphrase")
            {
                if (this.textBox_PreShareKey.Text.Length < 8 || this.textBox_PreShareKey.Text.Length > 32)
                {
                    MessageBox.Show("Pre-Share Key's length wrong, the characters legth should be '8 ~ 32'.");
                    returnValue = false;
                }
            }
            if (this.comboBox_KeyFormat.Text == "Hex64")
            {
                if (this.textBox_PreShareKey.Text.Length != 64)
                {
                    MessageBox.Show("Pre-Share Key's length wrong, the characters legth should be '64'.");
                    returnValue = false;
                }
            }
            return returnValue;
        }
        //Depart from ManageSecurityPanelEvent end
        //....................................................






        /// <summary>
        /// Revert setting
        /// </summary>
        public void RevertSettting()
        {
            ShowDeviceInformation(Device);
        }

        private UserType m_UserType = UserType.Admin;

        #region Constructor

        public ManageSecurityPanel(Language language, UserType userType, DeviceType deviceType, Devices DeviceList )
        {
            InitializeComponent();
            m_DeviceList = DeviceList;
            event_customer = new Classes.Customer(ref m_DeviceList, "Security");

            //---------------------------------------//
            //    Get current device's information   //
            //---------------------------------------//
            int i;
            for (i = 0; i < m_DeviceList.APList.Count; i++)
            {
                if (m_DeviceList.APList[i].MAC == m_Device.MAC)
                {
                    m_Device = m_DeviceList.APList[i];
                }
            }
            //---------------------------------------//

            m_Language = language;
            m_UserType = userType;
        }
        #endregion

        #region Event handler

        /// <summary>
        /// show multiple CheckBox
        /// </summary>
        /// <param name="visable"></param>
        private void ShowMultiCheck(bool visable)
        {
            if (visable)
            {
                this.tableLayoutPanel.ColumnStyles[1].SizeType = SizeType.Absolute;
                this.tableLayoutPanel.ColumnStyles[1].Width = 31;
            }
            else
            {
                this.tableLayoutPanel.ColumnStyles[1].SizeType = SizeType.Percent;
                this.tableLayoutPanel.ColumnStyles[1].Width = 0;
            }
        }

        /// <summary>
        /// Show information to form
        /// </summary>
        /// <param name="device"></param>
        private void ShowDeviceInformation(DeviceInformation device)
        {
            //=====newest information in list=====
            if (device.IP == "" || device.IP == null )
                return;

                m_DeviceList = event_customer.getDeviceList();

                int i;
                for (i = 0; i < m_DeviceList.APList.Count; i++)
                {
                    if (m_DeviceList.APList[i].MAC == device.MAC)
                    {
                        device = m_DeviceList.APList[i];
                        m_Device = device;
                    }
                }
            //====================================


            if (m_WirelessDeviceSetting == null)
            {
                m_WirelessDeviceSetting = new WirelessDeviceSetting(
                    device.IP, m_Device.Auto_IP, device.HttpPort.ToString(),
                    device.Username,
                    device.Password );

                m_WirelessDeviceSetting.OnWirelessDeviceSettingEvent +=
                    new WirelessDeviceSetting.WirelessDeviceSettingEventHandler(OnSettingEvent);
            }
            else
            {

                m_WirelessDeviceSetting.UpdateInfromation(
                    device.IP, m_Device.Auto_IP, device.HttpPort.ToString(),
                    device.Username,
                    device.Password);
            }
            Thread threadTestingHost = new Thread(
                                             new ThreadStart(this.DoTesting));
             threadTestingHost.Start();

        }

        private void DoTesting() 
        {
            m_WirelessDeviceSetting.TestingHost();
        }

        private void OnSettingEvent(object sender, WirelessDeviceSettingEventArgs e)
        {
            if (this.InvokeRequired)
            {
                object[] args = { sender, e };
                this.Invoke(new WirelessDeviceSetting.WirelessDeviceSettingEventHandler(OnSettingEvent), args);
                return;
            }
            switch (e.Type)
            {
                case WirelessDeviceSettingEventArgs.TYPE.OK:
                    {
                        //get
                        ManageSecuritySetttingValue secuSetValue;
                        secuSetValue = m_WirelessDeviceSetting.GetWirelessSecurity(DeviceModel.Unknow);
                        //Encryption
                        if(secuSetValue.Encryption != null)
                            this.comboBox_Encryption.SelectedIndex = this.comboBox_Encryption.Items.IndexOf(secuSetValue.Encryption);
                        switch (this.comboBox_Encryption.SelectedIndex)
                        {
                            
                            case 1:
                                //WEP is selected
                                //
                                //Key Len
                                if (secuSetValue.KeyLen != null)
                                    this.comboBox_Weplen.SelectedIndex = this.comboBox_Weplen.Items.IndexOf(secuSetValue.KeyLen);
                                //Key Format
                                if (secuSetValue.KeyFormat != null)
                                    this.comboBox_KeyFormat.SelectedIndex = this.comboBox_KeyFormat.Items.IndexOf(secuSetValue.KeyFormat);
                                //PreShare key
                                this.textBox_PreShareKey.Text = secuSetValue.PreShareKey;
                                break;
                            case 2:
                            case 3:
                                //WPA2-PSK is selected
                                //Key Format
                                if (secuSetValue.KeyFormat != null)
                                    this.comboBox_KeyFormat.SelectedIndex = this.comboBox_KeyFormat.Items.IndexOf(secuSetValue.KeyFormat);
                                //WPA2 Cipher Suite
                                if (secuSetValue.WPA2CipherSuite != null)
                                    this.comboBox_WPA2CipherSuite.SelectedIndex = this.comboBox_WPA2CipherSuite.Items.IndexOf(secuSetValue.WPA2CipherSuite);
                                //PreShare key
                                this.textBox_PreShareKey.Text = secuSetValue.PreShareKey;
                                break;
                        }

                        this.checkBox_UPnP.Enabled = false;
                        break;
                    }
                case WirelessDeviceSettingEventArgs.TYPE.Failed:
                    {
                        this.m_WaitingForm = new WaitingForm("Loading");
                        this.m_WaitingForm.FlickerDot = false;
                        this.m_WaitingForm.ShowText = "Device connecting failed.";
                        this.m_WaitingForm.ButtonText = "OK";
                        this.m_WaitingForm.ShowDialog();
                        this.m_WaitingForm.Close();
                        
                        this.m_WaitingForm.Dispose();
                    }
                    break;
            }
        }

        private void comboBox_Encryption_SelectedIndexChanged(object sender, EventArgs e)
        {
            //reset 
            this.comboBox_KeyFormat.Enabled = true;
            this.textBox_PreShareKey.Enabled = true;
            this.checkBox_UPnP.Enabled = true;
            ComboBox cmb = sender as ComboBox;
            this.comboBox_KeyFormat.Items.Clear();
            switch (cmb.SelectedIndex)
            {
                case 0:
                    // disable
                    this.comboBox_KeyFormat.Items.Clear();
                    this.comboBox_KeyFormat.Enabled = false;
                    this.textBox_PreShareKey.Enabled = false;
                    this.checkBox_UPnP.Enabled = false;
                    this.comboBox_Weplen.Visible = false;
                    this.comboBox_WPA2CipherSuite.Visible = false;
                    this.tableLayoutPanel.RowStyles[4].SizeType = SizeType.Absolute;
                    this.tableLayoutPanel.RowStyles[4].Height = 0;
                    this.tableLayoutPanel.RowStyles[5].SizeType = SizeType.Absolute;
                    this.tableLayoutPanel.RowStyles[5].Height = 0;
                    break;

                case 1:
                    //WEP is selected
                    this.comboBox_KeyFormat.Items.Add("ASCII");
                    this.comboBox_KeyFormat.Items.Add("HEX");
                    this.comboBox_KeyFormat.SelectedIndex = 0;

                    this.comboBox_Weplen.Visible = true;
                    this.comboBox_Weplen.SelectedIndex = 0;

                    this.comboBox_WPA2CipherSuite.Visible = false;

                    this.tableLayoutPanel.RowStyles[4].SizeType = SizeType.Absolute;
                    this.tableLayoutPanel.RowStyles[4].Height = 31;
                    this.tableLayoutPanel.RowStyles[5].SizeType = SizeType.Absolute;
                    this.tableLayoutPanel.RowStyles[5].Height = 0;
                    break;
                case 2:
                case 3:

                    //WPA2-PSK is selected
                    this.comboBox_KeyFormat.Items.Add("Passphrase");
                    this.comboBox_KeyFormat.Items.Add("Hex64");
                    this.comboBox_KeyFormat.SelectedIndex = 0;

                    this.comboBox_Weplen.Visible = false;

                    this.comboBox_WPA2CipherSuite.Visible = true;
                    this.comboBox_WPA2CipherSuite.SelectedIndex = 1;

                    this.tableLayoutPanel.RowStyles[4].SizeType = SizeType.Absolute;
                    this.tableLayoutPanel.RowStyles[4].Height = 0;
                    this.tableLayoutPanel.RowStyles[5].SizeType = SizeType.Absolute;
                    this.tableLayoutPanel.RowStyles[5].Height = 31;
                    break;

            }
        }

        private void label_PreShareKey_Click(object sender, EventArgs e)
        {

        }


        private void OnImageButtonChecked(object sender, Components.ImageButton.ImageButtonEventArgs e)
        {
            if (this.InvokeRequired)
            {
                object[] args = { sender, e };
                this.Invoke(new Components.ImageButton.ImageButton.ImageButtonEventHandler(OnImageButtonChecked), args);
                return;
            }
            if (imageButton_Encryption == (sender as Components.ImageButton.ImageButton))
            {
                if (imageButton_Encryption.Checked)
                { 
                    m_ManageSecuritySetttingValue.EncryptionisChanged = true;
                    return;
                }
                else
                {
                    m_ManageSecuritySetttingValue.EncryptionisChanged = false;
                }
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// 此為 Windows Form 設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_PreShareKey = new System.Windows.Forms.TextBox();
            this.label_Encryption = new System.Windows.Forms.Label();
            this.label_KeyFormat = new System.Windows.Forms.Label();
            this.label_PreShareKey = new System.Windows.Forms.Label();
            this.checkBox_UPnP = new System.Windows.Forms.CheckBox();
            this.comboBox_Encryption = new System.Windows.Forms.ComboBox();
            this.comboBox_KeyFormat = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.imageButton_Encryption = new Components.ImageButton.ImageButton();
            this.imageButton_KeyFormat = new Components.ImageButton.ImageButton();
            this.imageButton_PreShareKey = new Components.ImageButton.ImageButton();
            this.imageButton_UPnP = new Components.ImageButton.ImageButton();
            this.imageButton_KeyLength = new Components.ImageButton.ImageButton();
            this.imageButton_WPA2CipherSuite = new Components.ImageButton.ImageButton();
            this.label_Weplen = new System.Windows.Forms.Label();
            this.label_WPA2CipherSuite = new System.Windows.Forms.Label();
            this.comboBox_Weplen = new System.Windows.Forms.ComboBox();
            this.comboBox_WPA2CipherSuite = new System.Windows.Forms.ComboBox();
            this.label_Remind = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_Encryption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_KeyFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_PreShareKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_UPnP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_KeyLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_WPA2CipherSuite)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_PreShareKey
            // 
            this.textBox_PreShareKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBox_PreShareKey.Location = new System.Drawing.Point(213, 86);
            this.textBox_PreShareKey.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_PreShareKey.Name = "textBox_PreShareKey";
            this.textBox_PreShareKey.Size = new System.Drawing.Size(132, 22);
            this.textBox_PreShareKey.TabIndex = 3;
            // 
            // label_Encryption
            // 
            this.label_Encryption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_Encryption.AutoSize = true;
            this.label_Encryption.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Encryption.Location = new System.Drawing.Point(55, 28);
            this.label_Encryption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Encryption.Name = "label_Encryption";
            this.label_Encryption.Size = new System.Drawing.Size(82, 14);
            this.label_Encryption.TabIndex = 1;
            this.label_Encryption.Text = "Encryption:";
            // 
            // label_KeyFormat
            // 
            this.label_KeyFormat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_KeyFormat.AutoSize = true;
            this.label_KeyFormat.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_KeyFormat.Location = new System.Drawing.Point(55, 59);
            this.label_KeyFormat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_KeyFormat.Name = "label_KeyFormat";
            this.label_KeyFormat.Size = new System.Drawing.Size(88, 14);
            this.label_KeyFormat.TabIndex = 3;
            this.label_KeyFormat.Text = "Key Format:";
            // 
            // label_PreShareKey
            // 
            this.label_PreShareKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_PreShareKey.AutoSize = true;
            this.label_PreShareKey.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_PreShareKey.Location = new System.Drawing.Point(55, 90);
            this.label_PreShareKey.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_PreShareKey.Name = "label_PreShareKey";
            this.label_PreShareKey.Size = new System.Drawing.Size(109, 14);
            this.label_PreShareKey.TabIndex = 5;
            this.label_PreShareKey.Text = "Pre-Share Key:";
            this.label_PreShareKey.Click += new System.EventHandler(this.label_PreShareKey_Click);
            // 
            // checkBox_UPnP
            // 
            this.checkBox_UPnP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.checkBox_UPnP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBox_UPnP.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_UPnP.Location = new System.Drawing.Point(58, 178);
            this.checkBox_UPnP.Name = "checkBox_UPnP";
            this.checkBox_UPnP.Size = new System.Drawing.Size(144, 25);
            this.checkBox_UPnP.TabIndex = 14;
            this.checkBox_UPnP.Text = "UPnP";
            this.checkBox_UPnP.UseVisualStyleBackColor = true;
            // 
            // comboBox_Encryption
            // 
            this.comboBox_Encryption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBox_Encryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Encryption.FormattingEnabled = true;
            this.comboBox_Encryption.Items.AddRange(new object[] {
            "Disable",
            "WEP",
            "WPA"});
            this.comboBox_Encryption.Location = new System.Drawing.Point(212, 25);
            this.comboBox_Encryption.Name = "comboBox_Encryption";
            this.comboBox_Encryption.Size = new System.Drawing.Size(133, 22);
            this.comboBox_Encryption.TabIndex = 1;
            this.comboBox_Encryption.SelectedIndexChanged += new System.EventHandler(this.comboBox_Encryption_SelectedIndexChanged);
            // 
            // comboBox_KeyFormat
            // 
            this.comboBox_KeyFormat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBox_KeyFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_KeyFormat.FormattingEnabled = true;
            this.comboBox_KeyFormat.Location = new System.Drawing.Point(212, 56);
            this.comboBox_KeyFormat.Name = "comboBox_KeyFormat";
            this.comboBox_KeyFormat.Size = new System.Drawing.Size(133, 22);
            this.comboBox_KeyFormat.TabIndex = 2;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 158F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.textBox_PreShareKey, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.label_Encryption, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.label_KeyFormat, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.label_PreShareKey, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.imageButton_Encryption, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.comboBox_Encryption, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.imageButton_KeyFormat, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.imageButton_PreShareKey, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.comboBox_KeyFormat, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.checkBox_UPnP, 2, 6);
            this.tableLayoutPanel.Controls.Add(this.imageButton_UPnP, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.imageButton_KeyLength, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.imageButton_WPA2CipherSuite, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.label_Weplen, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.label_WPA2CipherSuite, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.comboBox_Weplen, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.comboBox_WPA2CipherSuite, 3, 5);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 10;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(360, 331);
            this.tableLayoutPanel.TabIndex = 14;
            // 
            // imageButton_Encryption
            // 
            this.imageButton_Encryption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(239)))), ((int)(((byte)(239)))));
            this.imageButton_Encryption.CheckboxType = true;
            this.imageButton_Encryption.Checked = false;
            this.imageButton_Encryption.DialogResult = System.Windows.Forms.DialogResult.None;
            this.imageButton_Encryption.DownImage = global::DeviceManager.Properties.Resources.search_btn_select_on;
            this.imageButton_Encryption.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imageButton_Encryption.HoverColor = System.Drawing.Color.Empty;
            this.imageButton_Encryption.HoverImage = null;
            this.imageButton_Encryption.KeepDown = false;
            this.imageButton_Encryption.Location = new System.Drawing.Point(23, 23);
            this.imageButton_Encryption.Name = "imageButton_Encryption";
            this.imageButton_Encryption.NormalImage = global::DeviceManager.Properties.Resources.search_btn_select_off;
            this.imageButton_Encryption.Size = new System.Drawing.Size(25, 25);
            this.imageButton_Encryption.TabIndex = 13;
            this.imageButton_Encryption.TabStop = false;
            this.imageButton_Encryption.TextAlign = Components.ImageButton.ImageButton.ImageButtonContentAlignment.MiddleRight;
            this.imageButton_Encryption.ImageButtonEvent += new Components.ImageButton.ImageButton.ImageButtonEventHandler(this.OnImageButtonChecked);
            // 
            // imageButton_KeyFormat
            // 
            this.imageButton_KeyFormat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(239)))), ((int)(((byte)(239)))));
            this.imageButton_KeyFormat.CheckboxType = true;
            this.imageButton_KeyFormat.Checked = false;
            this.imageButton_KeyFormat.DialogResult = System.Windows.Forms.DialogResult.None;
            this.imageButton_KeyFormat.DownImage = global::DeviceManager.Properties.Resources.search_btn_select_on;
            this.imageButton_KeyFormat.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imageButton_KeyFormat.HoverColor = System.Drawing.Color.Empty;
            this.imageButton_KeyFormat.HoverImage = null;
            this.imageButton_KeyFormat.KeepDown = false;
            this.imageButton_KeyFormat.Location = new System.Drawing.Point(23, 54);
            this.imageButton_KeyFormat.Name = "imageButton_KeyFormat";
            this.imageButton_KeyFormat.NormalImage = global::DeviceManager.Properties.Resources.search_btn_select_off;
            this.imageButton_KeyFormat.Size = new System.Drawing.Size(25, 25);
            this.imageButton_KeyFormat.TabIndex = 20;
            this.imageButton_KeyFormat.TabStop = false;
            this.imageButton_KeyFormat.TextAlign = Components.ImageButton.ImageButton.ImageButtonContentAlignment.MiddleRight;
            this.imageButton_KeyFormat.Visible = false;
            this.imageButton_KeyFormat.ImageButtonEvent += new Components.ImageButton.ImageButton.ImageButtonEventHandler(this.OnImageButtonChecked);
            // 
            // imageButton_PreShareKey
            // 
            this.imageButton_PreShareKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(239)))), ((int)(((byte)(239)))));
            this.imageButton_PreShareKey.CheckboxType = true;
            this.imageButton_PreShareKey.Checked = false;
            this.imageButton_PreShareKey.DialogResult = System.Windows.Forms.DialogResult.None;
            this.imageButton_PreShareKey.DownImage = global::DeviceManager.Properties.Resources.search_btn_select_on;
            this.imageButton_PreShareKey.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imageButton_PreShareKey.HoverColor = System.Drawing.Color.Empty;
            this.imageButton_PreShareKey.HoverImage = null;
            this.imageButton_PreShareKey.KeepDown = false;
            this.imageButton_PreShareKey.Location = new System.Drawing.Point(23, 85);
            this.imageButton_PreShareKey.Name = "imageButton_PreShareKey";
            this.imageButton_PreShareKey.NormalImage = global::DeviceManager.Properties.Resources.search_btn_select_off;
            this.imageButton_PreShareKey.Size = new System.Drawing.Size(25, 25);
            this.imageButton_PreShareKey.TabIndex = 21;
            this.imageButton_PreShareKey.TabStop = false;
            this.imageButton_PreShareKey.TextAlign = Components.ImageButton.ImageButton.ImageButtonContentAlignment.MiddleRight;
            this.imageButton_PreShareKey.Visible = false;
            this.imageButton_PreShareKey.ImageButtonEvent += new Components.ImageButton.ImageButton.ImageButtonEventHandler(this.OnImageButtonChecked);
            // 
            // imageButton_UPnP
            // 
            this.imageButton_UPnP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(239)))), ((int)(((byte)(239)))));
            this.imageButton_UPnP.CheckboxType = true;
            this.imageButton_UPnP.Checked = false;
            this.imageButton_UPnP.DialogResult = System.Windows.Forms.DialogResult.None;
            this.imageButton_UPnP.DownImage = global::DeviceManager.Properties.Resources.search_btn_select_on;
            this.imageButton_UPnP.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imageButton_UPnP.HoverColor = System.Drawing.Color.Empty;
            this.imageButton_UPnP.HoverImage = null;
            this.imageButton_UPnP.KeepDown = false;
            this.imageButton_UPnP.Location = new System.Drawing.Point(23, 178);
            this.imageButton_UPnP.Name = "imageButton_UPnP";
            this.imageButton_UPnP.NormalImage = global::DeviceManager.Properties.Resources.search_btn_select_off;
            this.imageButton_UPnP.Size = new System.Drawing.Size(25, 25);
            this.imageButton_UPnP.TabIndex = 22;
            this.imageButton_UPnP.TabStop = false;
            this.imageButton_UPnP.TextAlign = Components.ImageButton.ImageButton.ImageButtonContentAlignment.MiddleRight;
            this.imageButton_UPnP.Visible = false;
            this.imageButton_UPnP.ImageButtonEvent += new Components.ImageButton.ImageButton.ImageButtonEventHandler(this.OnImageButtonChecked);
            // 
            // imageButton_KeyLength
            // 
            this.imageButton_KeyLength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(239)))), ((int)(((byte)(239)))));
            this.imageButton_KeyLength.CheckboxType = true;
            this.imageButton_KeyLength.Checked = false;
            this.imageButton_KeyLength.DialogResult = System.Windows.Forms.DialogResult.None;
            this.imageButton_KeyLength.DownImage = global::DeviceManager.Properties.Resources.search_btn_select_on;
            this.imageButton_KeyLength.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imageButton_KeyLength.HoverColor = System.Drawing.Color.Empty;
            this.imageButton_KeyLength.HoverImage = null;
            this.imageButton_KeyLength.KeepDown = false;
            this.imageButton_KeyLength.Location = new System.Drawing.Point(23, 116);
            this.imageButton_KeyLength.Name = "imageButton_KeyLength";
            this.imageButton_KeyLength.NormalImage = global::DeviceManager.Properties.Resources.search_btn_select_off;
            this.imageButton_KeyLength.Size = new System.Drawing.Size(25, 25);
            this.imageButton_KeyLength.TabIndex = 21;
            this.imageButton_KeyLength.TabStop = false;
            this.imageButton_KeyLength.TextAlign = Components.ImageButton.ImageButton.ImageButtonContentAlignment.MiddleRight;
            this.imageButton_KeyLength.Visible = false;
            this.imageButton_KeyLength.ImageButtonEvent += new Components.ImageButton.ImageButton.ImageButtonEventHandler(this.OnImageButtonChecked);
            // 
            // imageButton_WPA2CipherSuite
            // 
            this.imageButton_WPA2CipherSuite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(239)))), ((int)(((byte)(239)))));
            this.imageButton_WPA2CipherSuite.CheckboxType = true;
            this.imageButton_WPA2CipherSuite.Checked = false;
            this.imageButton_WPA2CipherSuite.DialogResult = System.Windows.Forms.DialogResult.None;
            this.imageButton_WPA2CipherSuite.DownImage = global::DeviceManager.Properties.Resources.search_btn_select_on;
            this.imageButton_WPA2CipherSuite.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.imageButton_WPA2CipherSuite.HoverColor = System.Drawing.Color.Empty;
            this.imageButton_WPA2CipherSuite.HoverImage = null;
            this.imageButton_WPA2CipherSuite.KeepDown = false;
            this.imageButton_WPA2CipherSuite.Location = new System.Drawing.Point(23, 147);
            this.imageButton_WPA2CipherSuite.Name = "imageButton_WPA2CipherSuite";
            this.imageButton_WPA2CipherSuite.NormalImage = global::DeviceManager.Properties.Resources.search_btn_select_off;
            this.imageButton_WPA2CipherSuite.Size = new System.Drawing.Size(25, 25);
            this.imageButton_WPA2CipherSuite.TabIndex = 21;
            this.imageButton_WPA2CipherSuite.TabStop = false;
            this.imageButton_WPA2CipherSuite.TextAlign = Components.ImageButton.ImageButton.ImageButtonContentAlignment.MiddleRight;
            this.imageButton_WPA2CipherSuite.Visible = false;
            this.imageButton_WPA2CipherSuite.ImageButtonEvent += new Components.ImageButton.ImageButton.ImageButtonEventHandler(this.OnImageButtonChecked);
            // 
            // label_Weplen
            // 
            this.label_Weplen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_Weplen.AutoSize = true;
            this.label_Weplen.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Weplen.Location = new System.Drawing.Point(55, 121);
            this.label_Weplen.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Weplen.Name = "label_Weplen";
            this.label_Weplen.Size = new System.Drawing.Size(86, 14);
            this.label_Weplen.TabIndex = 5;
            this.label_Weplen.Text = "Key Length:";
            // 
            // label_WPA2CipherSuite
            // 
            this.label_WPA2CipherSuite.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_WPA2CipherSuite.AutoSize = true;
            this.label_WPA2CipherSuite.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_WPA2CipherSuite.Location = new System.Drawing.Point(55, 152);
            this.label_WPA2CipherSuite.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_WPA2CipherSuite.Name = "label_WPA2CipherSuite";
            this.label_WPA2CipherSuite.Size = new System.Drawing.Size(138, 14);
            this.label_WPA2CipherSuite.TabIndex = 5;
            this.label_WPA2CipherSuite.Text = "WPA2 Cipher Suite:";
            // 
            // comboBox_Weplen
            // 
            this.comboBox_Weplen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBox_Weplen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Weplen.FormattingEnabled = true;
            this.comboBox_Weplen.Items.AddRange(new object[] {
            "64bit",
            "128bit"});
            this.comboBox_Weplen.Location = new System.Drawing.Point(212, 118);
            this.comboBox_Weplen.Name = "comboBox_Weplen";
            this.comboBox_Weplen.Size = new System.Drawing.Size(133, 22);
            this.comboBox_Weplen.TabIndex = 4;
            // 
            // comboBox_WPA2CipherSuite
            // 
            this.comboBox_WPA2CipherSuite.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBox_WPA2CipherSuite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_WPA2CipherSuite.FormattingEnabled = true;
            this.comboBox_WPA2CipherSuite.Items.AddRange(new object[] {
            "TKIP",
            "AES",
            "MIXED"});
            this.comboBox_WPA2CipherSuite.Location = new System.Drawing.Point(212, 148);
            this.comboBox_WPA2CipherSuite.Name = "comboBox_WPA2CipherSuite";
            this.comboBox_WPA2CipherSuite.Size = new System.Drawing.Size(133, 22);
            this.comboBox_WPA2CipherSuite.TabIndex = 5;
            // 
            // label_Remind
            // 
            this.label_Remind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label_Remind.Font = new System.Drawing.Font("Verdana", 9F);
            this.label_Remind.Location = new System.Drawing.Point(0, 331);
            this.label_Remind.Name = "label_Remind";
            this.label_Remind.Size = new System.Drawing.Size(416, 14);
            this.label_Remind.TabIndex = 30;
            this.label_Remind.Text = "When you finished setting, should restart the system to make the changes take eff" +
    "ect. ";
            this.label_Remind.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // ManageSecurityPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.label_Remind);
            this.Name = "ManageSecurityPanel";
            this.Size = new System.Drawing.Size(416, 345);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_Encryption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_KeyFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_PreShareKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_UPnP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_KeyLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageButton_WPA2CipherSuite)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox textBox_PreShareKey;
        private System.Windows.Forms.Label label_Encryption;
        private System.Windows.Forms.Label label_KeyFormat;
        private System.Windows.Forms.Label label_PreShareKey;
        private Components.ImageButton.ImageButton imageButton_Encryption;
        private System.Windows.Forms.CheckBox checkBox_UPnP;
        private System.Windows.Forms.ComboBox comboBox_Encryption;
        private System.Windows.Forms.ComboBox comboBox_KeyFormat;
        private Components.ImageButton.ImageButton imageButton_KeyFormat;
        private Components.ImageButton.ImageButton imageButton_PreShareKey;
        private Components.ImageButton.ImageButton imageButton_UPnP;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private Components.ImageButton.ImageButton imageButton_KeyLength;
        private Components.ImageButton.ImageButton imageButton_WPA2CipherSuite;
        private System.Windows.Forms.Label label_Weplen;
        private System.Windows.Forms.Label label_WPA2CipherSuite;
        private System.Windows.Forms.ComboBox comboBox_Weplen;
        private System.Windows.Forms.ComboBox comboBox_WPA2CipherSuite;
        private System.Windows.Forms.Label label_Remind;
        #endregion
    }
}
