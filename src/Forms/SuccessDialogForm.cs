/*
 * Shows a fixed success notice after an update. The designer builds the layout, and the
 * constructor then replaces the body colour and the placeholder texts. The close glyph and the OK
 * button both simply close the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torritix.Services.PHome.AutoUpdate.Forms
{
    /// <summary>
    /// This class has the implementation for Success Dialog Form.
    /// </summary>
    public partial class SuccessDialogForm : BaseDialogForm
    {
        /// <summary>
        /// Constructor for SuccessDialogForm
        /// </summary>
        public SuccessDialogForm()
        {
            InitializeComponent();

            pnlBody.BackColor = ColorTranslator.FromHtml("#F5F5F6");

            // The designer's English placeholder texts are overwritten with resource strings.
            lblHeader.Text = Resources.UpdateSuccess.LBL_HEADER;
            lblInfo1.Text = Resources.UpdateSuccess.LBL_INFO1;
            lblInfo2.Text = Resources.UpdateSuccess.LBL_INFO2;

            btnOk.Text = Resources.Common.BTN_OK;
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
