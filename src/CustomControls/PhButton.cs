/*
 * Gives a Button a fixed look: a 12-pixel regular Trebuchet MS font, the System flat style,
 * centered text and a #DDDDDD background (RGB 221,221,221). The constructor pushes the three
 * fields into the base control through properties whose getters return the fields and whose
 * setters are private, so only this class can apply them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torritix.Services.PHome.AutoUpdate.CustomControls
{
    public class PhButton : Button
    {
        Font textFont = new Font("Trebuchet MS", 12, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
        FlatStyle flatStyle = System.Windows.Forms.FlatStyle.System;
        Color backColor = ColorTranslator.FromHtml("#DDDDDD");

        public PhButton()
        {
            Font = textFont;
            FlatStyle = flatStyle;
            BackColor = backColor;
            TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Hidden keeps the designer from writing Font into a form's generated code; reads through
        /// a plain Button reference reach the base value, not this field, because the property
        /// hides rather than overrides.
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
        public FlatStyle FlatStyle
        {
            get { return flatStyle; }
            private set 
            {
                base.FlatStyle = flatStyle; 
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BackColor
        {
            get { return backColor; }
            private set 
            {
                base.BackColor = value;
            }
        }
    }
}
