/*
 * Applies edited wireless, security and system settings to one device and runs reboot, firmware
 * update and factory reset, all through a single WirelessDeviceSetting kept across calls. Each
 * entry point first creates that object or refreshes its connection details from the
 * DeviceInformation passed in. The save methods test the host and, if it is unreachable, show a
 * modal failure dialog and stop; otherwise they send only the fields flagged as changed and then
 * show a modal OK dialog. The Thread methods take an object that they cast to DeviceInformation,
 * and they return it after the device call.
 */
using System;
using System.Windows.Forms;

namespace DeviceManager.Classes
{
    class SaveSetting
    {
        #region sensor
        /// <summary>
        /// Every entry point reuses and overwrites this instance, so it always holds the connection
        /// details of the most recent call.
        /// </summary>
        private WirelessDeviceSetting m_WirelessDeviceSetting;
        private string updateFWName;
        /// <summary>
        /// Read by UpdateFWThread and passed to UpdateFirmware; it has to be set before that call.
        /// </summary>
        public string FirmwareName
        {
            get
            {
                return updateFWName;
            }
            set
            {
                updateFWName = value;
            }
        }
        #endregion
        /// <summary>
        /// Setter return values are not inspected, so once the host test passes the OK dialog
        /// follows whatever the device replied. The writes go out in a fixed order: mode, band,
        /// domain, SSID, channel, TX power, client limit.
        /// </summary>
        public void SaveWirelessSetting(Components.Definition.ManageWirelessSetttingValue WirelessSetttingValue, Components.Definition.DeviceInformation m_Device)
        {
            if (m_WirelessDeviceSetting == null)
            {
                m_WirelessDeviceSetting = new WirelessDeviceSetting(m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(), m_Device.Username, m_Device.Password);
            }
            else
            {
                m_WirelessDeviceSetting.UpdateInfromation(m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(), m_Device.Username, m_Device.Password);
            }
            if (!m_WirelessDeviceSetting.testHostBeforeSave())
            {
                this.showConnectFail(m_Device.IP);
                return;
            }
            if (WirelessSetttingValue.WirelessModeisChanged)
            {
                m_WirelessDeviceSetting.SetWirelessMode(WirelessSetttingValue.WirelessMode);
            }
            if (WirelessSetttingValue.BandisChanged)
            {
                m_WirelessDeviceSetting.SetWirelessBand(WirelessSetttingValue.Band);
            }
            if (WirelessSetttingValue.DomainisChanged)
            {
                m_WirelessDeviceSetting.SetWirelessDomain(WirelessSetttingValue.Domain);
            }
            if (WirelessSetttingValue.SSIDisChanged)
            {
                m_WirelessDeviceSetting.SetWirelessSSID(WirelessSetttingValue.SSID);
            }
            if (WirelessSetttingValue.ChannelisChanged)
            {
                m_WirelessDeviceSetting.SetWirelessChannelNumber(WirelessSetttingValue.Channel);
            }
            if (WirelessSetttingValue.TxPowerisChanged)
            {
                m_WirelessDeviceSetting.SetTXPower(WirelessSetttingValue.TxPower);
            }
            if (WirelessSetttingValue.ClientLimitisChanged)
            {
                m_WirelessDeviceSetting.SetWirelessClientLimit(WirelessSetttingValue.ClientLimit);
            }

            showSaveOK(m_Device.IP);
        }

        public void SaveWirelessSecuritySetting(Components.Definition.ManageSecuritySetttingValue WirelessSecuritySetttingValue, Components.Definition.DeviceInformation m_Device)
        {
            if (m_WirelessDeviceSetting == null)
            {
                m_WirelessDeviceSetting = new WirelessDeviceSetting(m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(), m_Device.Username, m_Device.Password);
            }
            else
            {
                m_WirelessDeviceSetting.UpdateInfromation(m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(), m_Device.Username, m_Device.Password);
            }
            if (!m_WirelessDeviceSetting.testHostBeforeSave())
            {
                this.showConnectFail(m_Device.IP);
                return;
            }
            // When encryption is not checked or is null, the method returns with no request sent
            // and no dialog shown.
            if (WirelessSecuritySetttingValue.EncryptionisChecked && WirelessSecuritySetttingValue.Encryption != null)
            {
                m_WirelessDeviceSetting.SetSecurityEncryptionType(WirelessSecuritySetttingValue.Encryption);
            }
            else
            {
                return;
            }
            //the case switch cannot sustain when then encryption type is equal to none 
            if (!WirelessSecuritySetttingValue.WPA2CipherSuiteisChanged)
            {
                m_WirelessDeviceSetting.SetSecurityWeplen(WirelessSecuritySetttingValue.KeyLen);
                m_WirelessDeviceSetting.SetSecurityWepKeyType(WirelessSecuritySetttingValue.KeyFormat);
                m_WirelessDeviceSetting.SetSecurityEncryptionWepKey1(WirelessSecuritySetttingValue.PreShareKey);
            }
            else
            {
                m_WirelessDeviceSetting.SetSecurityPresharekeyFormat(WirelessSecuritySetttingValue.KeyFormat);
                m_WirelessDeviceSetting.SetSecurityWPA2Cipher(WirelessSecuritySetttingValue.WPA2CipherSuite);
                m_WirelessDeviceSetting.SetSecurityEncryptionKey(WirelessSecuritySetttingValue.PreShareKey);
            }
            //UPnP False
            WirelessSecuritySetttingValue.UPnP = false;
            showSaveOK(m_Device.IP);
        }

        public Components.Definition.DeviceInformation RebootThread(Object ob)
        {
            // A non-DeviceInformation argument makes this cast throw before any device call.
            Components.Definition.DeviceInformation dl = (Components.Definition.DeviceInformation)ob;

            if (m_WirelessDeviceSetting == null)
            {
                m_WirelessDeviceSetting = new WirelessDeviceSetting(dl.IP, dl.Auto_IP, dl.HttpPort.ToString(), dl.Username, dl.Password);
            }
            else
            {
                m_WirelessDeviceSetting.UpdateInfromation(dl.IP, dl.Auto_IP, dl.HttpPort.ToString(), dl.Username, dl.Password);
            }
            // Both ref arguments refer to the local dl, so changes Reboot makes to it, including
            // NeedUpdate, are carried in the returned value. No host test runs first.
            m_WirelessDeviceSetting.Reboot(ref dl, ref dl.NeedUpdate);

            return dl;
        }
        public Components.Definition.DeviceInformation UpdateFWThread(Object ob)
        {
            Components.Definition.DeviceInformation dl = (Components.Definition.DeviceInformation)ob;

            if (m_WirelessDeviceSetting == null)
            {
                m_WirelessDeviceSetting = new WirelessDeviceSetting(dl.IP, dl.Auto_IP, dl.HttpPort.ToString(), dl.Username, dl.Password);
            }
            else
            {
                m_WirelessDeviceSetting.UpdateInfromation(dl.IP, dl.Auto_IP, dl.HttpPort.ToString(), dl.Username, dl.Password);
            }

            m_WirelessDeviceSetting.UpdateFirmware(this.FirmwareName, ref dl, ref dl.NeedUpdate);
            return dl;
        }
        public Components.Definition.DeviceInformation ResetFactoryThread(Object ob)
        {
            Components.Definition.DeviceInformation dl = (Components.Definition.DeviceInformation)ob;
            if (m_WirelessDeviceSetting == null)
            {
                m_WirelessDeviceSetting = new WirelessDeviceSetting(dl.IP, dl.Auto_IP, dl.HttpPort.ToString(), dl.Username, dl.Password);
            }
            else
            {
                m_WirelessDeviceSetting.UpdateInfromation(dl.IP, dl.Auto_IP, dl.HttpPort.ToString(), dl.Username, dl.Password);
            }

            // As with reboot, the device is contacted without a prior host test.
            m_WirelessDeviceSetting.Revert2FactorySetting(ref dl);
            return dl;
        }

        /// <summary>
        /// ShowDialog blocks the calling thread until the user closes the dialog, so a save method
        /// waits here before returning.
        /// </summary>
        public void showConnectFail(string ip)
        {
            DeviceManager.Panels.WaitingForm w = new DeviceManager.Panels.WaitingForm("Device connecting failed.");
            w.ShowText = ip + " connecting failed";
            w.FlickerDot = false;
            w.ShowDialog();
            w.Close();
            w.Dispose();
            w = null;
        }

        public void showSaveOK(string ip)
        {
            DeviceManager.Panels.WaitingForm w = new DeviceManager.Panels.WaitingForm("OK");
            w.ShowText = ip + " OK";
            w.FlickerDot = false;
            w.ShowDialog();
            w.Close();
            w.Dispose();
            w = null;
        }
        /// <summary>
        /// Writes go out in order: device name, then account, then time.
        /// </summary>
        public void SaveWirelessSystemSetting(Components.Definition.ManageSystemSetttingValue WirelessSystemSetttingValue, Components.Definition.DeviceInformation m_Device)
        {
            if (m_WirelessDeviceSetting == null)
            {
                m_WirelessDeviceSetting = new WirelessDeviceSetting(m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(), m_Device.Username, m_Device.Password);
            }
            else
            {
                m_WirelessDeviceSetting.UpdateInfromation(m_Device.IP, m_Device.Auto_IP, m_Device.HttpPort.ToString(), m_Device.Username, m_Device.Password);
            }
            if (!m_WirelessDeviceSetting.testHostBeforeSave())
            {
                this.showConnectFail(m_Device.IP);
                return;
            }
            if (WirelessSystemSetttingValue.DeviceNameisChanged)
            {
                m_WirelessDeviceSetting.SetSystemDeviceName(WirelessSystemSetttingValue.DeviceName);
            }
            // The username is sent before the password; once the device takes the new username,
            // the password is sent with it.
            if (WirelessSystemSetttingValue.AcountisChanged)
            {
                m_WirelessDeviceSetting.SetSystemUsername(WirelessSystemSetttingValue.UserAccount.UserName);
                m_WirelessDeviceSetting.SetSystemPassword(WirelessSystemSetttingValue.UserAccount.Password);
            }
            if (WirelessSystemSetttingValue.DateTimeisChanged)
            {
                // A changed date and time with SyncWithPC off sends nothing.
                if (WirelessSystemSetttingValue.SyncWithPC)
                {
                    // Sends the local PC time as 12 digits, month, day, 24-hour hour, minute, then
                    // four-digit year, with no seconds.
                    m_WirelessDeviceSetting.SetSystemTime(DateTime.Now.ToString("MMddHHmmyyyy"));
                }
            }
            showSaveOK(m_Device.IP);
        }
    }
}
