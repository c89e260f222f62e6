namespace Torritix.Services.PHome.AutoUpdate.Forms
{
    partial class SuccessDialogForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel tblLayoutPnlMain;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel tblLayoutPnlTop;
        private System.Windows.Forms.Button btnClose;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel pnlBody;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel tblLayoutPnlBody;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel tblLayoutPnlImage;
        private System.Windows.Forms.PictureBox picImage;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel pnlContent;

        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhButton btnOk;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel lblInfo2;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel lblInfo1;
        private Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogHeaderLabel lblHeader;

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
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlBody = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel();
            this.tblLayoutPnlBody = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel();
            this.tblLayoutPnlImage = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhTableLayoutPanel();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.pnlContent = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhPanel();
            this.lblInfo2 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel();
            this.lblInfo1 = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogLabel();
            this.lblHeader = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhDialogHeaderLabel();
            this.btnOk = new Torritix.Services.PHome.AutoUpdate.CustomControls.PhButton();
            this.tblLayoutPnlMain.SuspendLayout();
            this.tblLayoutPnlTop.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.tblLayoutPnlBody.SuspendLayout();
            this.tblLayoutPnlImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.pnlContent.SuspendLayout();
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
            this.tblLayoutPnlMain.Size = new System.Drawing.Size(456, 207);
            this.tblLayoutPnlMain.TabIndex = 0;
            // 
            // tblLayoutPnlTop
            // 
            this.tblLayoutPnlTop.ColumnCount = 2;
            this.tblLayoutPnlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 95.06786F));
            this.tblLayoutPnlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4.932142F));
            this.tblLayoutPnlTop.Controls.Add(this.btnClose, 1, 0);
            this.tblLayoutPnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPnlTop.Location = new System.Drawing.Point(15, 0);
            this.tblLayoutPnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutPnlTop.Name = "tblLayoutPnlTop";
            this.tblLayoutPnlTop.RowCount = 1;
            this.tblLayoutPnlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPnlTop.Size = new System.Drawing.Size(426, 25);
            this.tblLayoutPnlTop.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.Image = global::Torritix.Services.PHome.AutoUpdate.Properties.Resources.btn_cancel;
            this.btnClose.Location = new System.Drawing.Point(404, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(21, 21);
            this.btnClose.TabIndex = 0;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBody.Controls.Add(this.tblLayoutPnlBody);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(15, 25);
            this.pnlBody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(426, 167);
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
            this.tblLayoutPnlBody.Size = new System.Drawing.Size(426, 167);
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
            this.tblLayoutPnlImage.Size = new System.Drawing.Size(60, 167);
            this.tblLayoutPnlImage.TabIndex = 0;
            // 
            // picImage
            // 
            this.picImage.Image = global::Torritix.Services.PHome.AutoUpdate.Properties.Resources.statusOK_48s;
            this.picImage.Location = new System.Drawing.Point(0, 53);
            this.picImage.Margin = new System.Windows.Forms.Padding(0);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(45, 60);
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.lblInfo2);
            this.pnlContent.Controls.Add(this.lblInfo1);
            this.pnlContent.Controls.Add(this.lblHeader);
            this.pnlContent.Controls.Add(this.btnOk);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(100, 0);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(326, 167);
            this.pnlContent.TabIndex = 1;
            // 
            // lblInfo2
            // 
            this.lblInfo2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInfo2.AutoSize = true;
            this.lblInfo2.Location = new System.Drawing.Point(4, 69);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(60, 18);
            this.lblInfo2.TabIndex = 3;
            this.lblInfo2.Text = "updated.";
            // 
            // lblInfo1
            // 
            this.lblInfo1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblInfo1.AutoSize = true;
            this.lblInfo1.Location = new System.Drawing.Point(4, 51);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(186, 18);
            this.lblInfo1.TabIndex = 2;
            this.lblInfo1.Text = "SupportAssist was successfully";
            // 
            // lblHeader
            // 
            this.lblHeader.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(4, 21);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(236, 20);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "SupportAssist Update Successful";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(277, 141);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(42, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // SuccessDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLayoutPnlMain);
            this.Name = "SuccessDialogForm";
            this.tblLayoutPnlMain.ResumeLayout(false);
            this.tblLayoutPnlMain.PerformLayout();
            this.tblLayoutPnlTop.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.tblLayoutPnlBody.ResumeLayout(false);
            this.tblLayoutPnlBody.PerformLayout();
            this.tblLayoutPnlImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
