/*
 * Makes a Label with a fixed 14-pixel regular Trebuchet MS font and #282828 text color, set by the
 * constructor through private setters.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torritix.Services.PHome.AutoUpdate.CustomControls
{
    public class PhLabel : Label
    {
        Font textFont = new Font("Trebuchet MS", 14, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
        Color textForeColor = ColorTranslator.FromHtml("#282828");

        public PhLabel()
        {
            ForeColor = textForeColor;
            Font = textFont;
        }

        /// <summary>
        /// Hidden keeps the designer from serializing the font into generated code, and the private
        /// setter means only this class can change the base font.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font Font
        {
            get { return textFont; }
            private set
            {
                base.Font = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ForeColor
        {

            get { return textForeColor; }
            private set
            {
                base.ForeColor = value;
            }
        }
    }
}
