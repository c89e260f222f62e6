/*
 * Shows an update-failure dialog whose header and five info lines come from a resource set chosen
 * by an error-type string, falling back to the unknown-error texts when the type is empty or not
 * in the list. After the texts are set, the labels in the content panel are scanned for a "###" or
 * "@" marker. The first label found with a marker is split so that a notification icon or a
 * proxy-settings link, followed by lblInfo6, sits right after the remaining text, placed by
 * measuring its drawn width. The constructor hides those extra controls first, so they appear only
 * when a marker is found. Both buttons close the form, and the link asks the data provider to open
 * the proxy URL.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Torritix.Services.PHome.AutoUpdate.CustomControls;
using Torritix.Services.PHome.DataProvider;

namespace Torritix.Services.PHome.AutoUpdate.Forms
{
    public partial class ErrorDialogForm : BaseDialogForm
    {
        /// <summary>
        /// Each name is also the last part of the resource base name loaded in SetLabelMessages, so
        /// adding a type needs a matching resource set.
        /// </summary>
        private string[] errorTypes = { "ErrorDownload", "ErrorInstallation", "ErrorInternet", "ErrorProxy", "ErrorUpgrade", "ErrorUpdate", "ErrorUnknown" };
        private DataProvider.DataProvider dtProvider;
        public ErrorDialogForm(string errorType)
        {
            InitializeComponent();
            this.dtProvider = new DataProvider.DataProvider();
            // These stay hidden unless SetUpdateIcon or SetProxyLink finds a marker and shows
            // them.
            this.picUpdate.Visible = this.lblInfo6.Visible = this.linkLblProxySettings.Visible = false;
            pnlBody.BackColor = ColorTranslator.FromHtml("#F5F5F6");
            SetLabelMessages(errorType);
            btnOk.Text = Resources.Common.BTN_OK;
        }

        private void SetLabelMessages(string errorType)
        {
            // Empty or unlisted types use the unknown-error texts and still enable the
            // notification icon.
            if (string.IsNullOrEmpty(errorType) || !errorTypes.Contains(errorType))
            {
                lblHeader.Text = Resources.ErrorUnknown.LBL_HEADER;
                lblInfo1.Text = Resources.ErrorUnknown.LBL_INFO1;
                lblInfo2.Text = Resources.ErrorUnknown.LBL_INFO2;
                lblInfo3.Text = Resources.ErrorUnknown.LBL_INFO3;
                lblInfo4.Text = Resources.ErrorUnknown.LBL_INFO4;
                lblInfo5.Text = Resources.ErrorUnknown.LBL_INFO5;
                SetErrorIcons();
                dtProvider.EnableNotificationIcon();
                return;
            }
            else
            {
                // Among the listed types, only "ErrorProxy" skips enabling the notification icon.
                if(!errorType.Equals("ErrorProxy"))
                {
                    dtProvider.EnableNotificationIcon();
                }
                // The base name is built from errorType, so "ErrorProxy" loads
                // "Torritix.Services.PHome.AutoUpdate.Resources.ErrorProxy"; GetString returns
                // null for a key that set lacks.
                ResourceManager resourceManager = new System.Resources.ResourceManager
                   ("Torritix.Services.PHome.AutoUpdate.Resources." + errorType, Assembly.GetExecutingAssembly());
                if (resourceManager != null)
                {
                    lblHeader.Text = resourceManager.GetString("LBL_HEADER");
                    lblInfo1.Text = resourceManager.GetString("LBL_INFO1");
                    lblInfo2.Text = resourceManager.GetString("LBL_INFO2");
                    lblInfo3.Text = resourceManager.GetString("LBL_INFO3");
                    lblInfo4.Text = resourceManager.GetString("LBL_INFO4");
                    lblInfo5.Text = resourceManager.GetString("LBL_INFO5");
                }
            }
            SetErrorIcons();
        }

        private void SetErrorIcons()
        {
            // Only PhDialogLabel children are checked, in the panel's Controls order, and the loop
            // stops at the first label with a marker, so one marker per dialog is handled.
            foreach (Control control in this.pnlContent.Controls)
            {
                if (control != null)
                {
                    PhDialogLabel lbl = control as PhDialogLabel;
                    if (lbl != null)
                    {
                        if (lbl.Text.Contains("###"))
                        {
                            // "Text###more" leaves "Text" in the label and puts "more" in
                            // lblInfo6; anything after a second "###" is dropped.
                            string[] newLbl = lbl.Text.Split(new string[] { "###" }, StringSplitOptions.None);
                            lbl.Text = newLbl[0];
                            lblInfo6.Text = newLbl[1];
                            SetUpdateIcon(lbl);
                            break;
                        }
                        else if (lbl.Text.Contains("@"))
                        {
                            // Expects two "@" marks: "before@link@after" leaves "before" in the
                            // label, puts "link" in the link label and "after" in lblInfo6; with
                            // fewer parts the indexing throws IndexOutOfRangeException.
                            string[] newLbl = lbl.Text.Split(new string[] { "@" }, StringSplitOptions.None);
                            lbl.Text = newLbl[0];
                            linkLblProxySettings.Text = newLbl[1];
                            lblInfo6.Text = newLbl[2];
                            SetProxyLink(lbl);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places the link right after the shortened label text and lblInfo6 right after the link,
        /// all on the label's row, using widths measured with a 495-pixel wrap limit.
        /// </summary>
        private void SetProxyLink(PhDialogLabel lbl)
        {
            SizeF sizeLbl = new SizeF();
            SizeF sizeProxyLink = new SizeF();
            using (Graphics g = this.CreateGraphics())
            {
                sizeLbl = g.MeasureString(lbl.Text, lbl.Font, 495);
                sizeProxyLink = g.MeasureString(linkLblProxySettings.Text, linkLblProxySettings.Font, 495);
            }
            this.linkLblProxySettings.Visible = this.lblInfo6.Visible = true;
            linkLblProxySettings.Location = new Point((lbl.Location.X + Convert.ToInt32(sizeLbl.Width)), lbl.Location.Y);
            lblInfo6.Location = new Point((this.linkLblProxySettings.Location.X + Convert.ToInt32(sizeProxyLink.Width)), this.linkLblProxySettings.Location.Y);
        }

        /// <summary>
        /// Measures the shortened label text, wrapped at 495 pixels, so the icon and lblInfo6 can
        /// follow it on the same row.
        /// </summary>
        private void SetUpdateIcon(PhDialogLabel lbl)
        {
            SizeF sizeLbl = new SizeF();
            using (Graphics g = this.CreateGraphics())
            {
                sizeLbl = g.MeasureString(lbl.Text, lbl.Font, 495);
            }
            this.picUpdate.Visible = this.lblInfo6.Visible = true;
            // The icon sits 2 pixels past the label text and lblInfo6 follows the icon; for a
            // 150-pixel label at X=4, icon at 156 and, with the 25-pixel-wide icon, text at 181.
            this.picUpdate.Location = new Point((lbl.Location.X + (Convert.ToInt32(sizeLbl.Width) + 2)), lbl.Location.Y);
            this.lblInfo6.Location = new Point((this.picUpdate.Location.X + this.picUpdate.Width), lbl.Location.Y); 
        }
        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void BtnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Hands off to the data provider to open the proxy settings URL; the dialog stays open.
        /// </summary>
        private void ProxySettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.dtProvider.LaunchSupportAssistProxyUrl();
        }
    }
}
