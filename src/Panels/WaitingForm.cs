/*
 * Builds a fixed-size dialog in code with a text label, a dot label to its right and an OK button.
 * Because the button is the AcceptButton and carries DialogResult.OK, a click or Enter ends
 * ShowDialog with OK. A WinForms Timer toggles the dot's visibility every 500 ms while FlickerDot
 * is true, and the constructor turns it on, so the dot flickers from the start.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceManager.Panels
{
    /// <summary>
    /// A small dialog with a text, a dot that flickers while FlickerDot is true, and a button that closes it.
    /// </summary>
    public class WaitingForm : Form
    {
        private Label label_Text = new Label();
        private Label label_Dot = new Label();
        private Button button_OK = new Button();
        private Timer timer_Flicker = new Timer();

        public WaitingForm(string title)
        {
            this.Text = title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 100);
            this.label_Text.SetBounds(10, 15, 280, 30);
            this.label_Dot.SetBounds(290, 15, 20, 30);
            this.label_Dot.Text = "●";
            this.button_OK.SetBounds(120, 60, 80, 28);
            this.button_OK.Text = "OK";
            this.button_OK.DialogResult = DialogResult.OK;
            this.AcceptButton = this.button_OK;
            this.Controls.AddRange(new Control[] { this.label_Text, this.label_Dot, this.button_OK });
            this.timer_Flicker.Interval = 500;
            this.timer_Flicker.Tick += new EventHandler(this.OnFlicker);
            this.FlickerDot = true;
        }

        public string ShowText
        {
            get { return this.label_Text.Text; }
            set { this.label_Text.Text = value; }
        }

        public string ButtonText
        {
            get { return this.button_OK.Text; }
            set { this.button_OK.Text = value; }
        }

        public bool FlickerDot
        {
            get { return this.timer_Flicker.Enabled; }
            set
            {
                // Setting false stops the timer and hides the dot, so the dot never stays stuck
                // visible. Setting true shows the dot, and the first Tick hides it 500 ms later.
                this.timer_Flicker.Enabled = value;
                this.label_Dot.Visible = value;
            }
        }

        private void OnFlicker(object sender, EventArgs e)
        {
            this.label_Dot.Visible = !this.label_Dot.Visible;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not in Controls, so it is disposed here; base.Dispose disposes the
                // labels and the button through Controls.
                this.timer_Flicker.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
