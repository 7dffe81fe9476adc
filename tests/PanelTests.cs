/*
 * Tests the access and security panels against the stub devices. Setting Device loads that
 * device's settings into a hosted panel, and SaveSettting writes through to the StubDevice whose
 * Settings and AccessLists the assertions read back. A save's outcome is checked through the
 * dialog texts collected by Ui.ClosingDialogs. Other tests drive an unhosted panel's controls to
 * see which rows and boxes each combo choice shows or enables.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Components.Definition;
using DeviceManager.Classes;
using DeviceManager.Panels;
using DeviceStub;
using Xunit;

namespace DeviceManager.Tests
{
    public class PanelTests
    {
        /// <summary>
        /// Wraps one device in a new Devices list, the form the panel constructors take.
        /// </summary>
        private static Devices ListOf(DeviceInformation device)
        {
            Devices list = new Devices();
            list.APList.Add(device);
            return list;
        }

        /// <summary>
        /// Boxes are looked up by name (textBox_MAC1, textBox_MAC2, and so on), so renaming a
        /// control breaks these tests.
        /// </summary>
        private static TextBox MacBox(ManageAccessPanel panel, int number)
        {
            return Ui.Get<TextBox>(panel, "textBox_MAC" + number);
        }

        [Fact]
        public void AccessPanel_LoadsTheDeviceList_AndSaveDeletesRemovedAndAddsNewMacs()
        {
            StubDevice stub = Lan.Fresh(0);
            DeviceInformation device = Lan.Info(0);
            // The stub starts in Allow mode with two entries, pc and tv, which should fill boxes 1
            // and 2.
            stub.Settings["AccessMode"] = "Allow";
            stub.AccessLists["AccessAllow"].Add(new KeyValuePair<string, string>("pc", "00-00-00-00-00-01"));
            stub.AccessLists["AccessAllow"].Add(new KeyValuePair<string, string>("tv", "00-00-00-00-00-02"));
            ManageAccessPanel panel = new ManageAccessPanel(new Language(), UserType.Admin, ListOf(device));
            using (Form form = Ui.Host(panel))
            {
                panel.Device = device;
                // Waiting on box 2 rather than box 1 makes sure the whole list has loaded, not
                // only its first entry.
                Ui.WaitFor(() => MacBox(panel, 2).Text == "00-00-00-00-00-02");
                Assert.Equal("Allow", Ui.Get<ComboBox>(panel, "comboBox_ControlMode").Text);

                // Box 1 is cleared, box 3 gets a new MAC and box 4 invalid text, so the save must
                // drop ...01, add ...03 and leave the invalid text out.
                MacBox(panel, 1).Text = "";
                MacBox(panel, 3).Text = "00-00-00-00-00-03";
                MacBox(panel, 4).Text = "not a mac";
                List<string> dialogs = Ui.ClosingDialogs(panel.SaveSettting);

                Assert.Equal(new[] { "OK" }, dialogs);
                // The Allow list ends as ...02 then ...03, and the invalid text is not in it.
                Assert.Equal(new[] { "00-00-00-00-00-02", "00-00-00-00-00-03" }, stub.AccessLists["AccessAllow"].Select(e => e.Value));
                // The boxes are refilled after the save: ...03 moves up to box 2 and box 4 comes
                // back empty.
                Assert.Equal("00-00-00-00-00-03", MacBox(panel, 2).Text);
                Assert.Equal("", MacBox(panel, 4).Text);

                // A switch to Reject saves the boxes into the Reject list and leaves the Allow list.
                Ui.Get<ComboBox>(panel, "comboBox_ControlMode").SelectedIndex = 2;
                Assert.Equal(new[] { "OK" }, Ui.ClosingDialogs(panel.SaveSettting));
                // Mode index 2 is saved as "Reject".
                Assert.Equal("Reject", stub.Settings["AccessMode"]);
                Assert.Equal(new[] { "00-00-00-00-00-02", "00-00-00-00-00-03" }, stub.AccessLists["AccessReject"].Select(e => e.Value));
                Assert.Equal(2, stub.AccessLists["AccessAllow"].Count);
            }
        }

        [Fact]
        public void AccessPanel_DisableGreysTheBoxes_AndABoxTakesAtMost17Characters()
        {
            // The panel here is neither hosted nor given a device, so only its own controls react.
            ManageAccessPanel panel = new ManageAccessPanel(new Language(), UserType.Admin, new Devices());
            ComboBox mode = Ui.Get<ComboBox>(panel, "comboBox_ControlMode");
            // Index 0 disables the whole allow table and greys the boxes; box 14 is checked as a
            // sample.
            mode.SelectedIndex = 0;
            Assert.False(Ui.Get<TableLayoutPanel>(panel, "tableLayoutPanel_AllowList").Enabled);
            Assert.Equal(System.Drawing.Color.WhiteSmoke, MacBox(panel, 14).BackColor);
            mode.SelectedIndex = 2;
            Assert.True(Ui.Get<TableLayoutPanel>(panel, "tableLayoutPanel_AllowList").Enabled);

            TextBox box = MacBox(panel, 7);
            box.Text = "00-11-22-33-44-55";
            // OnKeyPress is protected, so it is called by reflection to raise KeyPress as typing
            // would. A box already holding a full 17-character MAC must refuse another digit
            // (Handled true) but still accept Backspace.
            System.Reflection.MethodInfo onKeyPress = typeof(TextBox).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            KeyPressEventArgs extra = new KeyPressEventArgs('6');
            onKeyPress.Invoke(box, new object[] { extra });
            Assert.True(extra.Handled);
            KeyPressEventArgs back = new KeyPressEventArgs((char)Keys.Back);
            onKeyPress.Invoke(box, new object[] { back });
            Assert.False(back.Handled);
        }

        [Fact]
        public void SecurityPanel_LoadsWpa_AndSavesWep()
        {
            StubDevice stub = Lan.Fresh(1);
            DeviceInformation device = Lan.Info(1);
            // These values differ from the reset defaults (Passphrase, AES, empty key), so each
            // loaded field proves it came from the device.
            stub.Settings["Encryption"] = "WPA";
            stub.Settings["PskFormat"] = "Hex64";
            stub.Settings["WPA2Cipher"] = "TKIP";
            stub.Settings["PskKey"] = "0123456789abcdef";
            ManageSecurityPanel panel = new ManageSecurityPanel(new Language(), UserType.Admin, DeviceType.Camera, ListOf(device));
            using (Form form = Ui.Host(panel))
            {
                panel.Device = device;
                TextBox key = Ui.Get<TextBox>(panel, "textBox_PreShareKey");
                Ui.WaitFor(() => key.Text == "0123456789abcdef");
                Assert.Equal("Hex64", Ui.Get<ComboBox>(panel, "comboBox_KeyFormat").Text);
                Assert.Equal("TKIP", Ui.Get<ComboBox>(panel, "comboBox_WPA2CipherSuite").Text);

                // Index 1 of each combo selects WEP, 128bit and HEX. The 26-character key is the
                // hex length of a 128-bit WEP key.
                Ui.Get<ComboBox>(panel, "comboBox_Encryption").SelectedIndex = 1;
                Ui.Get<ComboBox>(panel, "comboBox_Weplen").SelectedIndex = 1;
                Ui.Get<ComboBox>(panel, "comboBox_KeyFormat").SelectedIndex = 1;
                key.Text = "0123456789abcdef0123456789";
                Assert.Equal(new[] { "OK" }, Ui.ClosingDialogs(panel.SaveSettting));

                Assert.Equal("WEP", stub.Settings["Encryption"]);
                Assert.Equal("128bit", stub.Settings["WepLength"]);
                Assert.Equal("HEX", stub.Settings["WepKeyType"]);
                Assert.Equal("0123456789abcdef0123456789", stub.Settings["WepKey1"]);
            }
        }

        [Fact]
        public void SecurityPanel_RefusesAKeyOfTheWrongLength_WithItsMessage()
        {
            StubDevice stub = Lan.Fresh(0);
            DeviceInformation device = Lan.Info(0);
            ManageSecurityPanel panel = new ManageSecurityPanel(new Language(), UserType.Admin, DeviceType.Camera, ListOf(device));
            using (Form form = Ui.Host(panel))
            {
                panel.Device = device;
                ComboBox encryption = Ui.Get<ComboBox>(panel, "comboBox_Encryption");
                // Waiting for Disable, the reset default, makes sure loading has finished, so the
                // load cannot overwrite the changes that follow.
                Ui.WaitFor(() => encryption.Text == "Disable");
                // Index 2 is WPA in Passphrase format, and a five-character key falls below the 8
                // to 32 range named in the message.
                encryption.SelectedIndex = 2;
                Ui.Get<TextBox>(panel, "textBox_PreShareKey").Text = "short";

                List<string> dialogs = Ui.ClosingDialogs(panel.SaveSettting);

                Assert.Equal(new[] { "Pre-Share Key's length wrong, the characters legth should be '8 ~ 32'." }, dialogs);
                // The stub's key stays empty, so a refused key is never written.
                Assert.Equal("", stub.Settings["PskKey"]);

                // Switching to Hex64 makes 64 the only accepted length, so a 20-character key is
                // refused as well.
                Ui.Get<ComboBox>(panel, "comboBox_KeyFormat").SelectedIndex = 1;
                Ui.Get<TextBox>(panel, "textBox_PreShareKey").Text = "0123456789abcdef0123";
                dialogs = Ui.ClosingDialogs(panel.SaveSettting);
                Assert.Equal(new[] { "Pre-Share Key's length wrong, the characters legth should be '64'." }, dialogs);
                Assert.Equal("", stub.Settings["PskKey"]);
            }
        }

        [Fact]
        public void SecurityPanel_DisableHidesTheKeyRows_AndEachEncryptionShowsItsOwn()
        {
            ManageSecurityPanel panel = new ManageSecurityPanel(new Language(), UserType.Admin, DeviceType.Camera, new Devices());
            ComboBox encryption = Ui.Get<ComboBox>(panel, "comboBox_Encryption");
            ComboBox format = Ui.Get<ComboBox>(panel, "comboBox_KeyFormat");
            TableLayoutPanel table = Ui.Get<TableLayoutPanel>(panel, "tableLayoutPanel");

            // Row heights show which rows are visible: WEP opens row 4 to 31 and closes row 5, WPA
            // does the reverse, and Disable closes both.
            encryption.SelectedIndex = 1;
            Assert.Equal(new object[] { "ASCII", "HEX" }, format.Items.Cast<object>());
            Assert.Equal(31, table.RowStyles[4].Height);
            Assert.Equal(0, table.RowStyles[5].Height);
            encryption.SelectedIndex = 2;
            // Choosing WPA swaps the format choices to Passphrase and Hex64 and sets the cipher to
            // AES.
            Assert.Equal(new object[] { "Passphrase", "Hex64" }, format.Items.Cast<object>());
            Assert.Equal("AES", Ui.Get<ComboBox>(panel, "comboBox_WPA2CipherSuite").Text);
            Assert.Equal(0, table.RowStyles[4].Height);
            Assert.Equal(31, table.RowStyles[5].Height);
            encryption.SelectedIndex = 0;
            Assert.False(format.Enabled);
            Assert.False(Ui.Get<TextBox>(panel, "textBox_PreShareKey").Enabled);
            Assert.Equal(0, table.RowStyles[4].Height);
            Assert.Equal(0, table.RowStyles[5].Height);
        }

        [Fact]
        public void SecurityPanel_GetSetting_IsSavedToEachOfSeveralDevices()
        {
            StubDevice first = Lan.Fresh(0), second = Lan.Fresh(1);
            ManageSecurityPanel panel = new ManageSecurityPanel(new Language(), UserType.Admin, DeviceType.Camera, new Devices());
            panel.ShowMultipleCheck = true;
            // The panel has no device here. GetSetting captures its controls into one value, which
            // SaveSetting then sends to each device in turn.
            Ui.Get<ComboBox>(panel, "comboBox_Encryption").SelectedIndex = 2;
            Ui.Get<ComboBox>(panel, "comboBox_WPA2CipherSuite").SelectedIndex = 2;
            Ui.Get<TextBox>(panel, "textBox_PreShareKey").Text = "passphrase1";
            ManageSecuritySetttingValue value = panel.GetSetting();
            SaveSetting saveSetting = new SaveSetting();

            List<string> dialogs = Ui.ClosingDialogs(() =>
            {
                saveSetting.SaveWirelessSecuritySetting(value, Lan.Info(0));
                saveSetting.SaveWirelessSecuritySetting(value, Lan.Info(1));
            });

            // Each save is expected to show exactly one dialog, two in all.
            Assert.Equal(2, dialogs.Count);
            foreach (StubDevice stub in new[] { first, second })
            {
                Assert.Equal("WPA", stub.Settings["Encryption"]);
                // Cipher index 2 is saved as MIXED on both devices.
                Assert.Equal("MIXED", stub.Settings["WPA2Cipher"]);
                Assert.Equal("Passphrase", stub.Settings["PskFormat"]);
                Assert.Equal("passphrase1", stub.Settings["PskKey"]);
            }
        }
    }
}
