namespace Torritix.Services.PHome.AutoUpdate.Forms
{
    partial class ErrorDialogForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.tblLayoutPnlMain = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel();
            this.tblLayoutPnlTop = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel();
            this.pnlBody = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel();
            this.tblLayoutPnlBody = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel();
            this.tblLayoutPnlImage = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel();
            this.pnlContent = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel();
            this.linkLblProxySettings = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhLinkLabel();
            this.lblInfo6 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel();
            this.lblInfo5 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel();
            this.lblInfo4 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel();
            this.lblInfo3 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel();
            this.lblInfo2 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel();
            this.lblInfo1 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel();
            this.lblHeader = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogHeaderLabel();
            this.btnOk = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhButton();
            this.btnClose = new System.Windows.Forms.Button();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.picUpdate = new System.Windows.Forms.PictureBox();
            this.tblLayoutPnlMain.SuspendLayout();
            this.tblLayoutPnlTop.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.tblLayoutPnlBody.SuspendLayout();
            this.tblLayoutPnlImage.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // tblLayoutPnlMain
            // 
            this.tblLayoutPnlMain.ColumnCount = 3;
            this.tblLayoutPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tblLayoutPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tblLayoutPnlMain.Controls.Add(this.tblLayoutPnlTop, 1, 0);
            this.tblLayoutPnlMain.Controls.Add(this.pnlBody, 1, 1);
            this.tblLayoutPnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPnlMain.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutPnlMain.Name = "tblLayoutPnlMain";
            this.tblLayoutPnlMain.RowCount = 3;
            this.tblLayoutPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblLayoutPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tblLayoutPnlMain.Size = new System.Drawing.Size(444, 205);
            this.tblLayoutPnlMain.TabIndex = 0;
            // 
            // tblLayoutPnlTop
            // 
            this.tblLayoutPnlTop.ColumnCount = 2;
            this.tblLayoutPnlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 94.76984F));
            this.tblLayoutPnlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.23016F));
            this.tblLayoutPnlTop.Controls.Add(this.btnClose, 1, 0);
            this.tblLayoutPnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPnlTop.Location = new System.Drawing.Point(15, 0);
            this.tblLayoutPnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutPnlTop.Name = "tblLayoutPnlTop";
            this.tblLayoutPnlTop.RowCount = 1;
            this.tblLayoutPnlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPnlTop.Size = new System.Drawing.Size(414, 25);
            this.tblLayoutPnlTop.TabIndex = 1;
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBody.Controls.Add(this.tblLayoutPnlBody);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(15, 25);
            this.pnlBody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(414, 165);
            this.pnlBody.TabIndex = 2;
            // 
            // tblLayoutPnlBody
            // 
            this.tblLayoutPnlBody.ColumnCount = 4;
            this.tblLayoutPnlBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutPnlBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblLayoutPnlBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutPnlBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayoutPnlBody.Controls.Add(this.tblLayoutPnlImage, 1, 0);
            this.tblLayoutPnlBody.Controls.Add(this.pnlContent, 3, 0);
            this.tblLayoutPnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPnlBody.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPnlBody.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutPnlBody.Name = "tblLayoutPnlBody";
            this.tblLayoutPnlBody.RowCount = 1;
            this.tblLayoutPnlBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPnlBody.Size = new System.Drawing.Size(414, 165);
            this.tblLayoutPnlBody.TabIndex = 3;
            // 
            // tblLayoutPnlImage
            // 
            this.tblLayoutPnlImage.ColumnCount = 1;
            this.tblLayoutPnlImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPnlImage.Controls.Add(this.picImage, 0, 1);
            this.tblLayoutPnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPnlImage.Location = new System.Drawing.Point(20, 0);
            this.tblLayoutPnlImage.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutPnlImage.Name = "tblLayoutPnlImage";
            this.tblLayoutPnlImage.RowCount = 3;
            this.tblLayoutPnlImage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutPnlImage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblLayoutPnlImage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutPnlImage.Size = new System.Drawing.Size(60, 165);
            this.tblLayoutPnlImage.TabIndex = 0;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.linkLblProxySettings);
            this.pnlContent.Controls.Add(this.lblInfo6);
            this.pnlContent.Controls.Add(this.picUpdate);
            this.pnlContent.Controls.Add(this.lblInfo5);
            this.pnlContent.Controls.Add(this.lblInfo4);
            this.pnlContent.Controls.Add(this.lblInfo3);
            this.pnlContent.Controls.Add(this.lblInfo2);
            this.pnlContent.Controls.Add(this.lblInfo1);
            this.pnlContent.Controls.Add(this.lblHeader);
            this.pnlContent.Controls.Add(this.btnOk);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(100, 0);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(314, 165);
            this.pnlContent.TabIndex = 1;
            // 
            // linkLblProxySettings
            // 
            this.linkLblProxySettings.AutoSize = true;
            this.linkLblProxySettings.Location = new System.Drawing.Point(14, 145);
            this.linkLblProxySettings.Name = "linkLblProxySettings";
            this.linkLblProxySettings.Size = new System.Drawing.Size(79, 18);
            this.linkLblProxySettings.TabIndex = 9;
            this.linkLblProxySettings.TabStop = true;
            this.linkLblProxySettings.Text = "phLinkLabel1";
            this.linkLblProxySettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ProxySettings_LinkClicked);
            // 
            // lblInfo6
            // 
            this.lblInfo6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInfo6.AutoSize = true;
            this.lblInfo6.Location = new System.Drawing.Point(114, 142);
            this.lblInfo6.Name = "lblInfo6";
            this.lblInfo6.Size = new System.Drawing.Size(0, 16);
            this.lblInfo6.TabIndex = 8;
            // 
            // lblInfo5
            // 
            this.lblInfo5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInfo5.AutoSize = true;
            this.lblInfo5.Location = new System.Drawing.Point(4, 116);
            this.lblInfo5.Name = "lblInfo5";
            this.lblInfo5.Size = new System.Drawing.Size(60, 16);
            this.lblInfo5.TabIndex = 6;
            this.lblInfo5.Text = "LabelInfo5";
            // 
            // lblInfo4
            // 
            this.lblInfo4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInfo4.AutoSize = true;
            this.lblInfo4.Location = new System.Drawing.Point(4, 98);
            this.lblInfo4.Name = "lblInfo4";
            this.lblInfo4.Size = new System.Drawing.Size(60, 16);
            this.lblInfo4.TabIndex = 5;
            this.lblInfo4.Text = "LabelInfo4";
            // 
            // lblInfo3
            // 
            this.lblInfo3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInfo3.AutoSize = true;
            this.lblInfo3.Location = new System.Drawing.Point(4, 80);
            this.lblInfo3.Name = "lblInfo3";
            this.lblInfo3.Size = new System.Drawing.Size(60, 16);
            this.lblInfo3.TabIndex = 4;
            this.lblInfo3.Text = "LabelInfo3";
            // 
            // lblInfo2
            // 
            this.lblInfo2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInfo2.AutoSize = true;
            this.lblInfo2.Location = new System.Drawing.Point(4, 62);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(60, 16);
            this.lblInfo2.TabIndex = 3;
            this.lblInfo2.Text = "LabelInfo2";
            // 
            // lblInfo1
            // 
            this.lblInfo1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInfo1.AutoSize = true;
            this.lblInfo1.Location = new System.Drawing.Point(4, 44);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(60, 16);
            this.lblInfo1.TabIndex = 2;
            this.lblInfo1.Text = "LabelInfo1";
            // 
            // lblHeader
            // 
            this.lblHeader.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(4, 14);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(230, 18);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Torritix SupportAssist Update Unsuccessful";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(267, 139);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(42, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.Image = global::Torritix.Services.PHome.AutoUpdate.Properties.Resources.btn_cancel;
            this.btnClose.Location = new System.Drawing.Point(392, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(21, 21);
            this.btnClose.TabIndex = 0;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // picImage
            // 
            this.picImage.Image = global::Torritix.Services.PHome.AutoUpdate.Properties.Resources.critical_48s;
            this.picImage.Location = new System.Drawing.Point(0, 52);
            this.picImage.Margin = new System.Windows.Forms.Padding(0);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(45, 60);
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // picUpdate
            // 
            this.picUpdate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picUpdate.Image = global::Torritix.Services.PHome.AutoUpdate.Properties.Resources.notification_icon;
            this.picUpdate.Location = new System.Drawing.Point(229, 139);
            this.picUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.picUpdate.Name = "picUpdate";
            this.picUpdate.Size = new System.Drawing.Size(25, 22);
            this.picUpdate.TabIndex = 7;
            this.picUpdate.TabStop = false;
            // 
            // ErrorDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLayoutPnlMain);
            this.Name = "ErrorDialogForm";
            this.tblLayoutPnlMain.ResumeLayout(false);
            this.tblLayoutPnlMain.PerformLayout();
            this.tblLayoutPnlTop.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.tblLayoutPnlBody.ResumeLayout(false);
            this.tblLayoutPnlBody.PerformLayout();
            this.tblLayoutPnlImage.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel tblLayoutPnlMain;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel tblLayoutPnlTop;
        private System.Windows.Forms.Button btnClose;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel pnlBody;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel tblLayoutPnlBody;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel tblLayoutPnlImage;
        private System.Windows.Forms.PictureBox picImage;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel pnlContent;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhButton btnOk;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel lblInfo5;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel lblInfo4;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel lblInfo3;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel lblInfo2;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel lblInfo1;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogHeaderLabel lblHeader;
        private System.Windows.Forms.PictureBox picUpdate;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel lblInfo6;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhLinkLabel linkLblProxySettings;
    }
}
