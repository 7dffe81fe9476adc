/*
 * A single end-to-end test drives MainForm against the stub devices. A search must list and save
 * both devices, selecting a row must fill the security and access tabs from that device, and
 * closing the form must leave the AutoIP address already removed.
 */
using System.IO;
using System.Windows.Forms;
using Components;
using DeviceManager.Classes;
using DeviceManager.Panels;
using DeviceStub;
using Xunit;

namespace DeviceManager.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void MainWindow_SearchListsAndSavesBothDevices_SelectingOneFillsTheTabs_AndCloseRemovesTheAddress()
        {
            Lan.Fresh(0);
            StubDevice office = Lan.Fresh(1);
            office.Settings["Encryption"] = "WPA";
            office.Settings["PskKey"] = "office-key-1";
            // Deleting the saved XML first means the file read after the search can only come from
            // this search.
            File.Delete(XmlParser.FileName);
            MainForm form = new MainForm();
            form.Show();

            form.button_Search.PerformClick();
            // The test treats the Search button turning enabled again as the sign that the search
            // has finished.
            Ui.WaitFor(() => form.button_Search.Enabled, 30);

            Assert.Equal(2, form.listView_Devices.Items.Count);
            Assert.Equal("Lobby access point", form.listView_Devices.Items[0].Text);
            Assert.Equal("00-1A-2B-3C-4D-02", form.listView_Devices.Items[1].SubItems[2].Text);
            string xml = File.ReadAllText(XmlParser.FileName);
            Assert.Contains("00-1A-2B-3C-4D-01", xml);
            Assert.Contains("00-1A-2B-3C-4D-02", xml);

            // The key checked next was set only on the second stub, so reaching it shows the
            // selected row's device is the one loaded.
            form.listView_Devices.Items[1].Selected = true;
            ManageSecurityPanel security = Ui.Get<ManageSecurityPanel>(form, "m_SecurityPanel");
            Ui.WaitFor(() => Ui.Get<TextBox>(security, "textBox_PreShareKey").Text == "office-key-1");
            Assert.Equal("00-1A-2B-3C-4D-02", Ui.Get<ManageAccessPanel>(form, "m_AccessPanel").Device.MAC);

            form.Close();
            // 1 is what a second delete returns in NetworkTests, so this shows Close already
            // removed the address.
            Assert.Equal(1u, Ui.Get<AutoIP>(form, "m_AutoIP").DeleteIpAddressToInterface());
            File.Delete(XmlParser.FileName);
        }
    }
}
