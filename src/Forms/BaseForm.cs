/*
 * Serves as the base window for the updater's forms: the constructor sets both thread cultures
 * from Session.CultureName, then applies a borderless, dark, screen-centered 775x440 layout that
 * can grow, with the common title and icon. Several base properties are hidden by new members
 * whose getters return the stored fields rather than the live base values. WndProc watches for
 * NativeMethods.WM_SHOWME and brings the window forward through ShowMe.
 */
using Torritix.Services.PHome.AutoUpdate.Classes;
using Torritix.Services.PHome.AutoUpdate.Properties;
using Torritix.Services.PHome.AutoUpdate.Resources;
using Torritix.Services.PHome.Log;
using System.Drawing;
using System.Windows.Forms;

namespace Torritix.Services.PHome.AutoUpdate.Forms
{
    public class BaseForm : Form
    {
        /// <summary>
        /// Never assigned, so it keeps the enum default FormBorderStyle.None and the form is
        /// borderless.
        /// </summary>
        FormBorderStyle formBorderStyle;
        protected Logger log;
        string formText = Common.FORM_TITLETEXT;
        FormStartPosition formStartPosition = FormStartPosition.CenterScreen;
        Color formBackColor = System.Drawing.ColorTranslator.FromHtml("#15181A");
        Icon formIcon = Properties.Resources.taskbar_icon_new;
        bool isMinimizeBox = true;
        
        public BaseForm()
        {            
            // This runs before a derived form's constructor body, so resources that form loads
            // afterwards resolve for this culture; an unknown culture name makes CultureInfo
            // throw.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Session.CultureName);
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Session.CultureName);
            
            MinimizeBox = isMinimizeBox;
            Icon = formIcon;
            Text = formText;
            FormBorderStyle = formBorderStyle;
            StartPosition = formStartPosition;
            ClientSize = new Size(775, 440);
            // With AutoSize and GrowOnly, the form can grow past 775x440 to fit its content but
            // not shrink below it.
            this.AutoSize = true;            
            BackColor = formBackColor;
            AutoSizeMode = AutoSizeMode.GrowOnly;
            Logger.ReadFromRegistry = false;
        }

        public new Size ClientSize
        {
            // Always reports 775x440, even after AutoSize has grown the window.
            get { return new Size(775, 440); }
            private set { base.ClientSize = value; }
        }

        public new FormBorderStyle FormBorderStyle
        {
            get { return formBorderStyle; }
            private set { base.FormBorderStyle = value; }
        }

        public new bool MinimizeBox
        {
            get { return isMinimizeBox; }
            private set { base.MinimizeBox = value; }
        }

        public new string Text
        {
            get { return formText; }
            private set { base.Text = value; }
        }

        public new Color BackColor
        {
            get { return formBackColor; }
            set { base.BackColor = value; }
        }

        public new FormStartPosition StartPosition
        {
            get { return formStartPosition; }
            set { base.StartPosition = value; }
        }
        
        protected override void WndProc(ref Message m)
        {
            // WM_SHOWME is handled here, but every message still goes on to base.WndProc.
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            base.WndProc(ref m);
        }

        private void ShowMe()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            // Setting TopMost to true and then back raises the window above others without leaving
            // it topmost.
            bool top = TopMost;
            TopMost = true;
            TopMost = top;
        }
    }
}
