/*
 * Data types shared by the form, the panels and the settings code. DeviceInformation is one found
 * device, Devices holds them in APList as the unit saved to the device-list file, and the Manage
 * structs pair most setting values with an isChanged flag. The records are structs, so any edit
 * must be written back into its list slot.
 */
using System;
using System.Collections.Generic;

namespace Components.Definition
{
    public enum DeviceType
    {
        Camera, Recorder
    }

    public enum DeviceModel
    {
        Unknow
    }

    public enum UserType
    {
        Admin
    }

    /// <summary>
    /// The panels keep it for their texts.
    /// </summary>
    public class Language
    {
    }

    /// <summary>
    /// One device as found by the search and kept in the device-list file.
    /// </summary>
    public struct DeviceInformation
    {
        /// <summary>
        /// Being a struct, a record read from APList is a copy; MainForm edits the copy and stores
        /// it back at the same index.
        /// </summary>
        public string IP;
        public string Auto_IP;
        public UInt16 HttpPort;
        public string Username;
        public string Password;
        /// <summary>
        /// MainForm uses MAC as the key for matching search results and monitor reports to list
        /// entries.
        /// </summary>
        public string MAC;
        public string ModelName;
        public string DeviceName;
        public string Title;
        public DeviceType Type;
        /// <summary>
        /// Set from the monitor's status reports and shown as "Active" or "Inactive".
        /// </summary>
        public bool Active;
        /// <summary>
        /// Set by Revert2FactorySetting and read by MainForm.RunOnDevice as whether the device
        /// accepted the action.
        /// </summary>
        public bool NeedUpdate;
    }

    public class Devices
    {
        /// <summary>
        /// The index in this list equals the line index in MainForm's list view.
        /// </summary>
        public List<DeviceInformation> APList = new List<DeviceInformation>();
    }

    public struct ManageWirelessSetttingValue
    {
        public string WirelessMode;
        /// <summary>
        /// Each isChanged flag marks whether the value before it was edited.
        /// </summary>
        public bool WirelessModeisChanged;
        public string Band;
        public bool BandisChanged;
        public string Domain;
        public bool DomainisChanged;
        public string SSID;
        public bool SSIDisChanged;
        public string Channel;
        public bool ChannelisChanged;
        public string TxPower;
        public bool TxPowerisChanged;
        public string ClientLimit;
        public bool ClientLimitisChanged;
    }

    public struct ManageSecuritySetttingValue
    {
        public string Encryption;
        public bool EncryptionisChecked;
        public bool EncryptionisChanged;
        public string KeyLen;
        public string KeyFormat;
        public string PreShareKey;
        public string WPA2CipherSuite;
        public bool WPA2CipherSuiteisChanged;
        public bool UPnP;
    }

    public struct UserAccount
    {
        public string UserName;
        public string Password;
    }

    public struct ManageSystemSetttingValue
    {
        public string DeviceName;
        public bool DeviceNameisChanged;
        public UserAccount UserAccount;
        public bool AcountisChanged;
        public bool DateTimeisChanged;
        public bool SyncWithPC;
    }
}
