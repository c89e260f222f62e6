/*
 * Gives a LinkLabel a fixed 12-pixel regular Trebuchet MS font, applied by the constructor through
 * a private setter; the getter returns that font field.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torritix.Services.PHome.AutoUpdate.CustomControls
{
    public class PhLinkLabel : LinkLabel
    {
        Font textFont = new Font("Trebuchet MS", 12, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);

        public PhLinkLabel()
        {
            Font = textFont;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font Font
        {
            get { return textFont; }
            private set 
            {
                 base.Font = value;
            }
        }
    }
}
