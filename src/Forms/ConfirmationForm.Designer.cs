using System.Drawing;
using System.Windows.Forms;
using Torritix.Services.PHome.AutoUpdate.CustomControls;
using Torritix.Services.PHome.AutoUpdate.Classes;
using Torritix.Services.PHome.AutoUpdate.Properties;
using Torritix.Services.PHome.AutoUpdate.Resources;
using System;

namespace Torritix.Services.PHome.AutoUpdate.Forms
{
    public class ConfirmationForm : BaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PhTableLayoutPanel tblLayoutPnlMain;
        private PhPanel pnlMain;
        private PhTableLayoutPanel tblLayoutPnlTop;
        private Button btnClose;
        private PhTableLayoutPanel tbllayoutPnlBody;
        private PhPanel pnlSeparator;
        private Label label1;
        private PhTableLayoutPanel tblLayoutPnlBottom;
        private PhButton btnCancel;
        private PhButton btnUpdate;
        private PhPanel pnlMainBody;
        private PictureBox picLogo;
        private PhLabel lblInfo1;
        private PhHeaderLabel lblHeader;
        private PhLabel lblInfo5;
        private PhLabel lblInfo4;
        private PhLabel lblInfo3;
        private PhLabel lblInfo2;
        private PictureBox picUpdate;
        private PhLabel lblInfo6;
        private PhPanel pnl1;
        private PhPanel pnl2;

        public ConfirmationForm()
        {
            InitializeComponent();
            //Set Resources text
            this.pnlMain.BackColor = ColorTranslator.FromHtml("#F5F5F6");
            this.lblHeader.Text = Confirmation.LBL_HEADER;
            this.lblInfo1.Text = Confirmation.LBL_INFO1;
            this.lblInfo2.Text = Confirmation.LBL_INFO2;
            this.lblInfo3.Text = Confirmation.LBL_INFO3;
            this.lblInfo4.Text = Confirmation.LBL_INFO4;
            this.lblInfo5.Text = Confirmation.LBL_INFO5;
            this.btnUpdate.Text = Common.BTN_INSTALL;
            this.btnCancel.Text = Common.BTN_CANCEL;
            SetUpdateIcon();
        }

        private void SetUpdateIcon()
        {
            try
            {
                if (this.lblInfo4.Text.Contains("###"))
                {
                    string[] tempArray = this.lblInfo4.Text.Split(new String[] { "###" }, StringSplitOptions.None);                    
                    this.lblInfo4.Text = tempArray[0];
                    this.lblInfo6.Text = tempArray[1];
                    SetUpdateIcon(this.lblInfo4);
                }
                else if (this.lblInfo5.Text.Contains("###"))
                {
                    string[] tempArray = this.lblInfo5.Text.Split(new String[] { "###" }, StringSplitOptions.None);
                    this.lblInfo5.Text = tempArray[0];
                    this.lblInfo6.Text = tempArray[1];
                    SetUpdateIcon(this.lblInfo5);
                }
            }
            catch (Exception) { }
        }

        private void SetUpdateIcon(PhLabel lbl)
        {
            SizeF size;
            using (Graphics g = this.CreateGraphics())
            {
                size = g.MeasureString(lbl.Text, lbl.Font, 495);
            }
            picUpdate.Location = new Point(lbl.Location.X + Convert.ToInt32(size.Width) + 1, lbl.Location.Y);
            lblInfo6.Location = new Point(lbl.Location.X + Convert.ToInt32(size.Width) + 22, lbl.Location.Y);            
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tblLayoutPnlMain = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel();
            pnlMain = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel();
            tbllayoutPnlBody = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel();
            pnlSeparator = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel();
            label1 = new Label();
            tblLayoutPnlBottom = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel();
            pnl1 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel();
            btnUpdate = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhButton();
            pnl2 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel();
            btnCancel = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhButton();
            pnlMainBody = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel();
            picUpdate = new PictureBox();
            lblInfo6 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhLabel();
            lblInfo5 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhLabel();
            lblInfo4 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhLabel();
            lblInfo3 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhLabel();
            lblInfo2 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhLabel();
            lblHeader = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhHeaderLabel();
            lblInfo1 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhLabel();
            picLogo = new PictureBox();
            tblLayoutPnlTop = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel();
            btnClose = new Button();
            tblLayoutPnlMain.SuspendLayout();
            pnlMain.SuspendLayout();
            tbllayoutPnlBody.SuspendLayout();
            pnlSeparator.SuspendLayout();
            tblLayoutPnlBottom.SuspendLayout();
            pnl1.SuspendLayout();
            pnl2.SuspendLayout();
            pnlMainBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picUpdate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picLogo).BeginInit();
            tblLayoutPnlTop.SuspendLayout();
            SuspendLayout();
            // 
            // tblLayoutPnlMain
            // 
            tblLayoutPnlMain.ColumnCount = 3;
            tblLayoutPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            tblLayoutPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblLayoutPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            tblLayoutPnlMain.Controls.Add(pnlMain, 1, 1);
            tblLayoutPnlMain.Controls.Add(tblLayoutPnlTop, 1, 0);
            tblLayoutPnlMain.Dock = DockStyle.Fill;
            tblLayoutPnlMain.Location = new System.Drawing.Point(0, 0);
            tblLayoutPnlMain.Margin = new Padding(0);
            tblLayoutPnlMain.Name = "tblLayoutPnlMain";
            tblLayoutPnlMain.RowCount = 3;
            tblLayoutPnlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tblLayoutPnlMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tblLayoutPnlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            tblLayoutPnlMain.Size = new System.Drawing.Size(775, 440);
            tblLayoutPnlMain.TabIndex = 0;
            // 
            // pnlMain
            // 
            pnlMain.BackColor = SystemColors.Control;
            pnlMain.Controls.Add(tbllayoutPnlBody);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(18, 43);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(739, 379);
            pnlMain.TabIndex = 0;
            // 
            // tbllayoutPnlBody
            // 
            tbllayoutPnlBody.ColumnCount = 1;
            tbllayoutPnlBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tbllayoutPnlBody.Controls.Add(pnlSeparator, 0, 1);
            tbllayoutPnlBody.Controls.Add(tblLayoutPnlBottom, 0, 2);
            tbllayoutPnlBody.Controls.Add(pnlMainBody, 0, 0);
            tbllayoutPnlBody.Dock = DockStyle.Fill;
            tbllayoutPnlBody.Location = new System.Drawing.Point(0, 0);
            tbllayoutPnlBody.Margin = new Padding(0);
            tbllayoutPnlBody.Name = "tbllayoutPnlBody";
            tbllayoutPnlBody.RowCount = 3;
            tbllayoutPnlBody.RowStyles.Add(new RowStyle(SizeType.Percent, 95.98766F));
            tbllayoutPnlBody.RowStyles.Add(new RowStyle(SizeType.Percent, 4.012346F));
            tbllayoutPnlBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
            tbllayoutPnlBody.Size = new System.Drawing.Size(739, 379);
            tbllayoutPnlBody.TabIndex = 0;
            // 
            // pnlSeparator
            // 
            pnlSeparator.Controls.Add(label1);
            pnlSeparator.Dock = DockStyle.Fill;
            pnlSeparator.Location = new System.Drawing.Point(0, 311);
            pnlSeparator.Margin = new Padding(0);
            pnlSeparator.Name = "pnlSeparator";
            pnlSeparator.Size = new System.Drawing.Size(739, 13);
            pnlSeparator.TabIndex = 0;
            // 
            // label1
            // 
            label1.BorderStyle = BorderStyle.Fixed3D;
            label1.Location = new System.Drawing.Point(19, 5);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(700, 5);
            label1.TabIndex = 0;
            // 
            // tblLayoutPnlBottom
            // 
            tblLayoutPnlBottom.ColumnCount = 4;
            tblLayoutPnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tblLayoutPnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tblLayoutPnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tblLayoutPnlBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tblLayoutPnlBottom.Controls.Add(pnl1, 1, 0);
            tblLayoutPnlBottom.Controls.Add(pnl2, 2, 0);
            tblLayoutPnlBottom.Dock = DockStyle.Fill;
            tblLayoutPnlBottom.Location = new System.Drawing.Point(0, 324);
            tblLayoutPnlBottom.Margin = new Padding(0);
            tblLayoutPnlBottom.Name = "tblLayoutPnlBottom";
            tblLayoutPnlBottom.RowCount = 1;
            tblLayoutPnlBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tblLayoutPnlBottom.Size = new System.Drawing.Size(739, 55);
            tblLayoutPnlBottom.TabIndex = 1;
            // 
            // pnl1
            // 
            pnl1.Controls.Add(btnUpdate);
            pnl1.Dock = DockStyle.Fill;
            pnl1.Location = new System.Drawing.Point(194, 0);
            pnl1.Margin = new Padding(0);
            pnl1.Name = "pnl1";
            pnl1.Size = new System.Drawing.Size(200, 55);
            pnl1.TabIndex = 0;
            // 
            // btnUpdate
            // 
            btnUpdate.Anchor = AnchorStyles.Right;
            btnUpdate.AutoSize = true;
            btnUpdate.DialogResult = DialogResult.OK;
            btnUpdate.Location = new System.Drawing.Point(95, 14);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new System.Drawing.Size(98, 27);
            btnUpdate.TabIndex = 1;
            btnUpdate.Text = "Install Update";
            btnUpdate.UseVisualStyleBackColor = false;
            // 
            // pnl2
            // 
            pnl2.Controls.Add(btnCancel);
            pnl2.Dock = DockStyle.Fill;
            pnl2.Location = new System.Drawing.Point(394, 0);
            pnl2.Margin = new Padding(0);
            pnl2.Name = "pnl2";
            pnl2.Size = new System.Drawing.Size(150, 55);
            pnl2.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Left;
            btnCancel.AutoSize = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(5, 14);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 27);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // pnlMainBody
            // 
            pnlMainBody.Controls.Add(picUpdate);
            pnlMainBody.Controls.Add(lblInfo6);
            pnlMainBody.Controls.Add(lblInfo5);
            pnlMainBody.Controls.Add(lblInfo4);
            pnlMainBody.Controls.Add(lblInfo3);
            pnlMainBody.Controls.Add(lblInfo2);
            pnlMainBody.Controls.Add(lblHeader);
            pnlMainBody.Controls.Add(lblInfo1);
            pnlMainBody.Controls.Add(picLogo);
            pnlMainBody.Dock = DockStyle.Fill;
            pnlMainBody.Location = new System.Drawing.Point(0, 0);
            pnlMainBody.Margin = new Padding(0);
            pnlMainBody.Name = "pnlMainBody";
            pnlMainBody.Size = new System.Drawing.Size(739, 311);
            pnlMainBody.TabIndex = 2;
            // 
            // picUpdate
            // 
            picUpdate.Anchor = AnchorStyles.Left;
            picUpdate.Image = Torritix.Services.PHome.AutoUpdate.Properties.Resources.notification_icon;
            picUpdate.Location = new Point(705, 282);
            picUpdate.Margin = new Padding(0);
            picUpdate.Name = "picUpdate";
            picUpdate.Size = new Size(25, 22);
            picUpdate.TabIndex = 8;
            picUpdate.TabStop = false;
            // 
            // lblInfo6
            // 
            lblInfo6.AutoSize = true;
            lblInfo6.Location = new System.Drawing.Point(659, 282);
            lblInfo6.Name = "lblInfo6";
            lblInfo6.Size = new System.Drawing.Size(0, 18);
            lblInfo6.TabIndex = 7;
            // 
            // lblInfo5
            // 
            lblInfo5.AutoSize = true;
            lblInfo5.Location = new System.Drawing.Point(189, 212);
            lblInfo5.Name = "lblInfo5";
            lblInfo5.Size = new System.Drawing.Size(395, 18);
            lblInfo5.TabIndex = 6;
            lblInfo5.Text = "SupportAssist header to update the software at a later time.";
            // 
            // lblInfo4
            // 
            lblInfo4.AutoSize = true;
            lblInfo4.Location = new System.Drawing.Point(189, 189);
            lblInfo4.Name = "lblInfo4";
            lblInfo4.Size = new System.Drawing.Size(369, 18);
            lblInfo4.TabIndex = 5;
            lblInfo4.Text = "You can also click the update notification icon ### in the";
            // 
            // lblInfo3
            // 
            lblInfo3.AutoSize = true;
            lblInfo3.Location = new System.Drawing.Point(148, 167);
            lblInfo3.Name = "lblInfo3";
            lblInfo3.Size = new System.Drawing.Size(347, 18);
            lblInfo3.TabIndex = 4;
            lblInfo3.Text = "Note: The update will be installed in the background.";
            // 
            // lblInfo2
            // 
            lblInfo2.AutoSize = true;
            lblInfo2.Location = new System.Drawing.Point(148, 116);
            lblInfo2.Name = "lblInfo2";
            lblInfo2.Size = new System.Drawing.Size(298, 18);
            lblInfo2.TabIndex = 3;
            lblInfo2.Text = "Do you want to install the latest update now?";
            // 
            // lblHeader
            // 
            lblHeader.AutoSize = true;
            lblHeader.Location = new System.Drawing.Point(147, 48);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(267, 23);
            lblHeader.TabIndex = 2;
            lblHeader.Text = "SupportAssist Update Available";
            // 
            // lblInfo1
            // 
            lblInfo1.AutoSize = true;
            lblInfo1.Location = new System.Drawing.Point(148, 85);
            lblInfo1.Name = "lblInfo1";
            lblInfo1.Size = new System.Drawing.Size(264, 18);
            lblInfo1.TabIndex = 1;
            lblInfo1.Text = "An update is available for SupportAssist.";
            // 
            // picLogo
            // 
            picLogo.Image = Torritix.Services.PHome.AutoUpdate.Properties.Resources.logo_80x80;
            picLogo.Location = new System.Drawing.Point(26, 30);
            picLogo.Name = "picLogo";
            picLogo.Size = new System.Drawing.Size(82, 82);
            picLogo.TabIndex = 0;
            picLogo.TabStop = false;
            // 
            // tblLayoutPnlTop
            // 
            tblLayoutPnlTop.ColumnCount = 2;
            tblLayoutPnlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 96.37584F));
            tblLayoutPnlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 3.624161F));
            tblLayoutPnlTop.Controls.Add(btnClose, 1, 0);
            tblLayoutPnlTop.Dock = DockStyle.Fill;
            tblLayoutPnlTop.Location = new System.Drawing.Point(15, 0);
            tblLayoutPnlTop.Margin = new Padding(0);
            tblLayoutPnlTop.Name = "tblLayoutPnlTop";
            tblLayoutPnlTop.RowCount = 1;
            tblLayoutPnlTop.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tblLayoutPnlTop.Size = new System.Drawing.Size(745, 40);
            tblLayoutPnlTop.TabIndex = 1;
            // 
            // btnClose
            // 
            btnClose.FlatStyle = FlatStyle.Popup;
            btnClose.Image = Torritix.Services.PHome.AutoUpdate.Properties.Resources.btn_cancel;
            btnClose.Location = new System.Drawing.Point(718, 0);
            btnClose.Margin = new Padding(0);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(21, 21);
            btnClose.TabIndex = 0;
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += BtnClose_Click;
            // 
            // ConfirmationForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tblLayoutPnlMain);
            this.Name = "ConfirmationForm";
            tblLayoutPnlMain.ResumeLayout(false);
            tblLayoutPnlMain.PerformLayout();
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            tbllayoutPnlBody.ResumeLayout(false);
            tbllayoutPnlBody.PerformLayout();
            pnlSeparator.ResumeLayout(false);
            tblLayoutPnlBottom.ResumeLayout(false);
            tblLayoutPnlBottom.PerformLayout();
            pnl1.ResumeLayout(false);
            pnl1.PerformLayout();
            pnl2.ResumeLayout(false);
            pnl2.PerformLayout();
            pnlMainBody.ResumeLayout(false);
            pnlMainBody.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picUpdate).EndInit();
            ((System.ComponentModel.ISupportInitialize)picLogo).EndInit();
            tblLayoutPnlTop.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
