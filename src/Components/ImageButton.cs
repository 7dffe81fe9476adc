/*
 * A Windows Forms control that paints one of two images stretched over its client area.
 * OnMouseDown and OnMouseUp set a pressed flag, the Checked and image setters store their value
 * and invalidate, and OnPaint picks the image from the checked and pressed state. A click first
 * toggles Checked when CheckboxType is set, then raises Click and then ImageButtonEvent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Components.ImageButton
{
    public class ImageButtonEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A picture button: DownImage while checked or pressed, NormalImage otherwise. With CheckboxType a
    /// click toggles Checked. Every click raises ImageButtonEvent.
    /// </summary>
    public class ImageButton : Control, ISupportInitialize
    {
        public delegate void ImageButtonEventHandler(object sender, ImageButtonEventArgs e);
        public event ImageButtonEventHandler ImageButtonEvent;

        public enum ImageButtonContentAlignment
        {
            MiddleLeft, MiddleCenter, MiddleRight
        }

        private bool m_Checked;
        /// <summary>
        /// True between mouse down and mouse up; each change repaints so the down image appears
        /// only while the button is held.
        /// </summary>
        private bool m_Pressed;
        private Image m_NormalImage;
        private Image m_DownImage;

        public bool CheckboxType { get; set; }
        public DialogResult DialogResult { get; set; }
        public Color HoverColor { get; set; }
        public Image HoverImage { get; set; }
        public bool KeepDown { get; set; }
        public ImageButtonContentAlignment TextAlign { get; set; }

        public bool Checked
        {
            get { return m_Checked; }
            set { m_Checked = value; Invalidate(); }
        }

        public Image NormalImage
        {
            get { return m_NormalImage; }
            set { m_NormalImage = value; Invalidate(); }
        }

        public Image DownImage
        {
            get { return m_DownImage; }
            set { m_DownImage = value; Invalidate(); }
        }

        /// <summary>
        /// Present only to satisfy ISupportInitialize; nothing is deferred between BeginInit and
        /// EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_Pressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_Pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (CheckboxType)
            {
                // The toggle goes through the Checked setter, so it repaints, and it runs before
                // base.OnClick, so Click and ImageButtonEvent handlers already see the new state.
                Checked = !Checked;
            }
            base.OnClick(e);
            if (ImageButtonEvent != null)
            {
                ImageButtonEvent(this, new ImageButtonEventArgs());
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Checked or pressed selects DownImage. If the chosen image is null, nothing is drawn
            // and only the Paint handlers run.
            Image image = (m_Checked || m_Pressed) ? m_DownImage : m_NormalImage;
            if (image != null)
            {
                // Stretched to the whole client rectangle, so the aspect ratio follows the
                // control's size.
                e.Graphics.DrawImage(image, ClientRectangle);
            }
            // Called after drawing, so Paint handlers draw on top of the image.
            base.OnPaint(e);
        }
    }
}
