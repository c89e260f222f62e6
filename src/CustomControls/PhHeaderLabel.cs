/*
 * Makes a Label with a fixed 18-pixel bold Trebuchet MS font and #282828 text color (RGB
 * 40,40,40), both applied once by the constructor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torritix.Services.PHome.AutoUpdate.CustomControls
{
    public class PhHeaderLabel : Label
    {
        Font textFont = new Font("Trebuchet MS", 18, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
        Color textForeColor = ColorTranslator.FromHtml("#282828");

        public PhHeaderLabel()
        {
            Font = textFont;
            ForeColor = textForeColor;
        }

        /// <summary>
        /// The getter returns the field, not the base value, and the private setter copies the
        /// field into the base, so the color applied is always textForeColor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ForeColor
        {

            get { return textForeColor; }
            private set
            {
                base.ForeColor = textForeColor;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font Font
        {
            get { return textFont; }
            private set
            {
                base.Font = textFont;
            }
        }
    }
}
