/*
 * Base dialog form that sets its thread cultures from Session.CultureName and gives every dialog
 * the same fixed icon, title, border style, start position, back colour and starting client size.
 * Several Form properties are hidden with new, so reads through this type return the stored fields
 * rather than the live values. WndProc listens for NativeMethods.WM_SHOWME and brings the window
 * forward.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Torritix.Services.PHome.AutoUpdate.Classes;
using Torritix.Services.PHome.AutoUpdate.Properties;
using Torritix.Services.PHome.AutoUpdate.Resources;
using System.Drawing;

namespace Torritix.Services.PHome.AutoUpdate.Forms
{
    public class BaseDialogForm : Form
    {
        /// <summary>
        /// Never assigned, so it keeps the enum default FormBorderStyle.None.
        /// </summary>
        private FormBorderStyle formBorderStyle;
        private string formText = Common.FORM_TITLETEXT;
        private FormStartPosition formStartPosition = FormStartPosition.CenterScreen;
        private Color formBackColor = ColorTranslator.FromHtml("#15181A");
        private Icon formIcon = Properties.Resources.taskbar_icon_new;
        private bool isMinimizeBox = true;

        public BaseDialogForm()
        {
            // The cultures are set before derived constructors run, so resource strings they read
            // resolve in Session.CultureName.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Session.CultureName);
            Thread.CurrentThread.CurrentCulture = new CultureInfo(Session.CultureName);
            this.MinimizeBox = isMinimizeBox;
            this.Icon = formIcon;
            this.Text = formText;
            this.FormBorderStyle = formBorderStyle;
            this.StartPosition = formStartPosition;
            this.ClientSize = new Size(415, 200);
            this.AutoSize = true;
            this.BackColor = formBackColor;
            this.AutoSizeMode = AutoSizeMode.GrowOnly;
        }

        /// <summary>
        /// The getter always reports 415x200, even after GrowOnly auto-sizing enlarges the form; a
        /// reference typed as Form still sees the real size.
        /// </summary>
        new public Size ClientSize
        {
            get
            {
                return new Size(415, 200);
            }
            private set
            {
                base.ClientSize = value;
            }
        }

        new public bool MinimizeBox
        {
            get
            {
                return isMinimizeBox;
            }
            private set
            {
                base.MinimizeBox = value;
            }
        }

        new public FormBorderStyle FormBorderStyle
        {
            get
            {
                return formBorderStyle;
            }
            private set
            {
                base.FormBorderStyle = value;
            }
        }

        new public string Text
        {
            get
            {
                return formText;
            }
            private set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// The setter changes the base value, but the getter keeps returning formBackColor.
        /// </summary>
        new public Color BackColor
        {
            get
            {
                return formBackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        new public FormStartPosition StartPosition
        {
            get
            {
                return formStartPosition;
            }
            set
            {
                base.StartPosition = value;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The message is still passed to base.WndProc after ShowMe runs.
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Restores a minimized window, then sets TopMost to true and back to bring the form to the
        /// front without leaving it topmost.
        /// </summary>
        private void ShowMe()
        {

            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            // get our current "TopMost" value
            bool top = TopMost;
            // make our form jump to the top of everything
            TopMost = true;
            // set it back to whatever it was                    
            TopMost = top;
        }
    }
}
