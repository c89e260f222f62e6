/*
 * Makes a Panel that sizes itself to its contents: the constructor turns AutoSize on, the getter
 * reports the field, and only this class can set the base value.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Torritix.Services.PHome.AutoUpdate.CustomControls
{
    public class PhPanel : Panel
    {
        bool autoSize = true;

        public PhPanel()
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
