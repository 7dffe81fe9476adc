using System;


namespace DeviceManager.Panels
{
    partial class ManageAccessPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_MAC5 = new System.Windows.Forms.TextBox();
            this.textBox_MAC4 = new System.Windows.Forms.TextBox();
            this.comboBox_ControlMode = new System.Windows.Forms.ComboBox();
            this.textBox_MAC2 = new System.Windows.Forms.TextBox();
            this.textBox_MAC3 = new System.Windows.Forms.TextBox();
            this.textBox_MAC8 = new System.Windows.Forms.TextBox();
            this.textBox_MAC9 = new System.Windows.Forms.TextBox();
            this.textBox_MAC10 = new System.Windows.Forms.TextBox();
            this.textBox_MAC11 = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel_AllowList = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_MAC1 = new System.Windows.Forms.TextBox();
            this.textBox_MAC6 = new System.Windows.Forms.TextBox();
            this.textBox_MAC7 = new System.Windows.Forms.TextBox();
            this.textBox_MAC12 = new System.Windows.Forms.TextBox();
            this.textBox_MAC13 = new System.Windows.Forms.TextBox();
            this.textBox_MAC14 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_ControlMode = new System.Windows.Forms.Label();
            this.tableLayoutPanel_AllowList.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_MAC5
            // 
            this.textBox_MAC5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC5.BackColor = System.Drawing.Color.White;
            this.textBox_MAC5.Location = new System.Drawing.Point(74, 128);
            this.textBox_MAC5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC5.Name = "textBox_MAC5";
            this.textBox_MAC5.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC5.TabIndex = 5;
            // 
            // textBox_MAC4
            //
            this.textBox_MAC4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC4.BackColor = System.Drawing.Color.White;
            this.textBox_MAC4.Location = new System.Drawing.Point(74, 97);
            this.textBox_MAC4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC4.Name = "textBox_MAC4";
            this.textBox_MAC4.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC4.TabIndex = 4;
            // 
            // comboBox_ControlMode
            // 
            this.comboBox_ControlMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ControlMode.FormattingEnabled = true;
            this.comboBox_ControlMode.Items.AddRange(new object[] {
            "Disable",
            "Allow",
            "Reject"});
            this.comboBox_ControlMode.Location = new System.Drawing.Point(140, 18);
            this.comboBox_ControlMode.Name = "comboBox_ControlMode";
            this.comboBox_ControlMode.Size = new System.Drawing.Size(133, 22);
            this.comboBox_ControlMode.TabIndex = 16;
            this.comboBox_ControlMode.SelectedIndexChanged += new System.EventHandler(this.comboBox_ControlMode_SelectedIndexChanged);
            // 
            // textBox_MAC2
            // 
            this.textBox_MAC2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC2.BackColor = System.Drawing.Color.White;
            this.textBox_MAC2.Location = new System.Drawing.Point(74, 35);
            this.textBox_MAC2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC2.Name = "textBox_MAC2";
            this.textBox_MAC2.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC2.TabIndex = 2;
            // 
            // textBox_MAC3
            // 
            this.textBox_MAC3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC3.BackColor = System.Drawing.Color.White;
            this.textBox_MAC3.Location = new System.Drawing.Point(74, 66);
            this.textBox_MAC3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC3.Name = "textBox_MAC3";
            this.textBox_MAC3.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC3.TabIndex = 3;
            // 
            // textBox_MAC8
            // 
            this.textBox_MAC8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC8.BackColor = System.Drawing.Color.White;
            this.textBox_MAC8.Location = new System.Drawing.Point(357, 4);
            this.textBox_MAC8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC8.Name = "textBox_MAC8";
            this.textBox_MAC8.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC8.TabIndex = 8;
            // 
            // textBox_MAC9
            // 
            this.textBox_MAC9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC9.BackColor = System.Drawing.Color.White;
            this.textBox_MAC9.Location = new System.Drawing.Point(357, 35);
            this.textBox_MAC9.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC9.Name = "textBox_MAC9";
            this.textBox_MAC9.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC9.TabIndex = 9;
            // 
            // textBox_MAC10
            // 
            this.textBox_MAC10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC10.BackColor = System.Drawing.Color.White;
            this.textBox_MAC10.Location = new System.Drawing.Point(357, 66);
            this.textBox_MAC10.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC10.Name = "textBox_MAC10";
            this.textBox_MAC10.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC10.TabIndex = 10;
            // 
            // textBox_MAC11
            // 
            this.textBox_MAC11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC11.BackColor = System.Drawing.Color.White;
            this.textBox_MAC11.Location = new System.Drawing.Point(357, 97);
            this.textBox_MAC11.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC11.Name = "textBox_MAC11";
            this.textBox_MAC11.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC11.TabIndex = 11;
            // 
            // tableLayoutPanel_AllowList
            // 
            this.tableLayoutPanel_AllowList.ColumnCount = 6;
            this.tableLayoutPanel_AllowList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_AllowList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel_AllowList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_AllowList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel_AllowList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_AllowList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC1, 2, 0);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC2, 2, 1);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC3, 2, 2);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC4, 2, 3);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC5, 2, 4);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC6, 2, 5);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC7, 2, 6);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC8, 4, 0);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC9, 4, 1);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC10, 4, 2);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC11, 4, 3);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC12, 4, 4);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC13, 4, 5);
            this.tableLayoutPanel_AllowList.Controls.Add(this.textBox_MAC14, 4, 6);
            this.tableLayoutPanel_AllowList.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel_AllowList.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel_AllowList.Location = new System.Drawing.Point(0, 47);
            this.tableLayoutPanel_AllowList.Name = "tableLayoutPanel_AllowList";
            this.tableLayoutPanel_AllowList.RowCount = 8;
            this.tableLayoutPanel_AllowList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel_AllowList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel_AllowList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel_AllowList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel_AllowList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel_AllowList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel_AllowList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel_AllowList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_AllowList.Size = new System.Drawing.Size(636, 296);
            this.tableLayoutPanel_AllowList.TabIndex = 15;
            // 
            // textBox_MAC1
            // 
            this.textBox_MAC1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC1.BackColor = System.Drawing.Color.White;
            this.textBox_MAC1.Location = new System.Drawing.Point(74, 4);
            this.textBox_MAC1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC1.Name = "textBox_MAC1";
            this.textBox_MAC1.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC1.TabIndex = 1;
            // 
            // textBox_MAC6
            //
            this.textBox_MAC6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC6.BackColor = System.Drawing.Color.White;
            this.textBox_MAC6.Location = new System.Drawing.Point(74, 159);
            this.textBox_MAC6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC6.Name = "textBox_MAC6";
            this.textBox_MAC6.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC6.TabIndex = 6;
            // 
            // textBox_MAC7
            // 
            this.textBox_MAC7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC7.BackColor = System.Drawing.Color.White;
            this.textBox_MAC7.Location = new System.Drawing.Point(74, 190);
            this.textBox_MAC7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC7.Name = "textBox_MAC7";
            this.textBox_MAC7.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC7.TabIndex = 7;
            // 
            // textBox_MAC12
            // 
            this.textBox_MAC12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC12.BackColor = System.Drawing.Color.White;
            this.textBox_MAC12.Location = new System.Drawing.Point(357, 128);
            this.textBox_MAC12.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC12.Name = "textBox_MAC12";
            this.textBox_MAC12.Size = new System.Drawing.Size(225, 22);
            // 
            // textBox_MAC13
            // 
            this.textBox_MAC13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC13.BackColor = System.Drawing.Color.White;
            this.textBox_MAC13.Location = new System.Drawing.Point(357, 159);
            this.textBox_MAC13.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC13.Name = "textBox_MAC13";
            this.textBox_MAC13.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC13.TabIndex = 13;
            // 
            // textBox_MAC14
            // 
            this.textBox_MAC14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MAC14.BackColor = System.Drawing.Color.White;
            this.textBox_MAC14.Location = new System.Drawing.Point(357, 190);
            this.textBox_MAC14.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_MAC14.Name = "textBox_MAC14";
            this.textBox_MAC14.Size = new System.Drawing.Size(225, 22);
            this.textBox_MAC14.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_ControlMode);
            this.panel1.Controls.Add(this.comboBox_ControlMode);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(646, 47);
            this.panel1.TabIndex = 16;
            // 
            // label_ControlMode
            // 
            this.label_ControlMode.AutoSize = true;
            this.label_ControlMode.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ControlMode.Location = new System.Drawing.Point(20, 20);
            this.label_ControlMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_ControlMode.Name = "label_ControlMode";
            this.label_ControlMode.Size = new System.Drawing.Size(109, 16);
            this.label_ControlMode.TabIndex = 13;
            this.label_ControlMode.Text = "Control Mode:";
            this.label_ControlMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ManageAccessPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_AllowList);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ManageAccessPanel";
            this.Size = new System.Drawing.Size(646, 343);
            this.tableLayoutPanel_AllowList.ResumeLayout(false);
            this.tableLayoutPanel_AllowList.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBox_MAC5;
        private System.Windows.Forms.TextBox textBox_MAC4;
        private System.Windows.Forms.ComboBox comboBox_ControlMode;
        private System.Windows.Forms.TextBox textBox_MAC2;
        private System.Windows.Forms.TextBox textBox_MAC3;
        private System.Windows.Forms.TextBox textBox_MAC8;
        private System.Windows.Forms.TextBox textBox_MAC9;
        private System.Windows.Forms.TextBox textBox_MAC10;
        private System.Windows.Forms.TextBox textBox_MAC11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_AllowList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_ControlMode;
        private System.Windows.Forms.TextBox textBox_MAC1;
        private System.Windows.Forms.TextBox textBox_MAC12;
        private System.Windows.Forms.TextBox textBox_MAC6;
        private System.Windows.Forms.TextBox textBox_MAC7;
        private System.Windows.Forms.TextBox textBox_MAC13;
        private System.Windows.Forms.TextBox textBox_MAC14;
    }
}
