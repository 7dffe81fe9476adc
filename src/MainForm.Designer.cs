namespace DeviceManager
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.listView_Devices = new System.Windows.Forms.ListView();
            this.flowLayoutPanel_Buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.button_Search = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Revert = new System.Windows.Forms.Button();
            this.button_Reboot = new System.Windows.Forms.Button();
            this.button_Firmware = new System.Windows.Forms.Button();
            this.button_Reset = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_Access = new System.Windows.Forms.TabPage();
            this.tabPage_Security = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel_Buttons.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_Devices
            // 
            this.listView_Devices.Columns.Add("Name", 180);
            this.listView_Devices.Columns.Add("IP", 120);
            this.listView_Devices.Columns.Add("MAC", 140);
            this.listView_Devices.Columns.Add("Status", 80);
            this.listView_Devices.Dock = System.Windows.Forms.DockStyle.Top;
            this.listView_Devices.FullRowSelect = true;
            this.listView_Devices.HideSelection = false;
            this.listView_Devices.Name = "listView_Devices";
            this.listView_Devices.Size = new System.Drawing.Size(660, 150);
            this.listView_Devices.View = System.Windows.Forms.View.Details;
            this.listView_Devices.SelectedIndexChanged += new System.EventHandler(this.listView_Devices_SelectedIndexChanged);
            // 
            // flowLayoutPanel_Buttons
            // 
            this.flowLayoutPanel_Buttons.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.button_Search, this.button_Save, this.button_Revert, this.button_Reboot, this.button_Firmware, this.button_Reset});
            this.flowLayoutPanel_Buttons.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel_Buttons.Name = "flowLayoutPanel_Buttons";
            this.flowLayoutPanel_Buttons.Size = new System.Drawing.Size(660, 34);
            // 
            // buttons
            // 
            this.button_Search.Name = "button_Search";
            this.button_Search.Text = "Search";
            this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
            this.button_Save.Name = "button_Save";
            this.button_Save.Text = "Save";
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            this.button_Revert.Name = "button_Revert";
            this.button_Revert.Text = "Revert";
            this.button_Revert.Click += new System.EventHandler(this.button_Revert_Click);
            this.button_Reboot.Name = "button_Reboot";
            this.button_Reboot.Text = "Reboot";
            this.button_Reboot.Click += new System.EventHandler(this.button_Reboot_Click);
            this.button_Firmware.AutoSize = true;
            this.button_Firmware.Name = "button_Firmware";
            this.button_Firmware.Text = "Update firmware";
            this.button_Firmware.Click += new System.EventHandler(this.button_Firmware_Click);
            this.button_Reset.AutoSize = true;
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Text = "Factory reset";
            this.button_Reset.Click += new System.EventHandler(this.button_Reset_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage_Access);
            this.tabControl.Controls.Add(this.tabPage_Security);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabPage_Access.Name = "tabPage_Access";
            this.tabPage_Access.Text = "Access";
            this.tabPage_Security.Name = "tabPage_Security";
            this.tabPage_Security.Text = "Security";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(660, 580);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.flowLayoutPanel_Buttons);
            this.Controls.Add(this.listView_Devices);
            this.Name = "MainForm";
            this.Text = "Device Manager";
            this.flowLayoutPanel_Buttons.ResumeLayout(false);
            this.flowLayoutPanel_Buttons.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.ListView listView_Devices;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_Buttons;
        internal System.Windows.Forms.Button button_Search;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Revert;
        private System.Windows.Forms.Button button_Reboot;
        private System.Windows.Forms.Button button_Firmware;
        private System.Windows.Forms.Button button_Reset;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage_Access;
        private System.Windows.Forms.TabPage tabPage_Security;
    }
}
