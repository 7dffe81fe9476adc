using System.Drawing;

namespace DeviceManager.Properties
{
    /// <summary>
    /// The two button images. The art is missing, so both are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap search_btn_select_on
        {
            get { return new Bitmap(25, 25); }
        }

        internal static Bitmap search_btn_select_off
        {
            get { return new Bitmap(25, 25); }
        }
    }
}
