/*
 * Makes a TableLayoutPanel that sizes itself to its contents: the constructor turns AutoSize on,
 * the getter reports the field, and only this class can set the base value.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Torritix.Services.PHome.AutoUpdate.CustomControls
{
    public class PhTableLayoutPanel : TableLayoutPanel
    {
        bool autoSize = true;

        public PhTableLayoutPanel()
        {
            AutoSize = autoSize;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoSize
        {
            get
            {
                return autoSize;
            }
            private set
            {
                base.AutoSize = value;
            }
        }
    }
}
