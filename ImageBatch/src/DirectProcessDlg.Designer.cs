namespace ImageBatch
{
    partial class DirectProcessDlg
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.btCancel = new System.Windows.Forms.Button();
            this.lbInfo = new System.Windows.Forms.Label();
            this.btChooseFile = new System.Windows.Forms.Button();
            this.btChooseDir = new System.Windows.Forms.Button();
            this.lbProcess = new System.Windows.Forms.Label();
            this.pBoxInfo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(452, 117);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.Location = new System.Drawing.Point(75, 48);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(76, 22);
            this.lbInfo.TabIndex = 5;
            this.lbInfo.Text = "label1";
            // 
            // btChooseFile
            // 
            this.btChooseFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btChooseFile.Location = new System.Drawing.Point(290, 117);
            this.btChooseFile.Name = "btChooseFile";
            this.btChooseFile.Size = new System.Drawing.Size(75, 23);
            this.btChooseFile.TabIndex = 6;
            this.btChooseFile.Text = "选择图片";
            this.btChooseFile.UseVisualStyleBackColor = true;
            this.btChooseFile.Click += new System.EventHandler(this.btChooseFile_Click);
            // 
            // btChooseDir
            // 
            this.btChooseDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btChooseDir.Location = new System.Drawing.Point(371, 117);
            this.btChooseDir.Name = "btChooseDir";
            this.btChooseDir.Size = new System.Drawing.Size(75, 23);
            this.btChooseDir.TabIndex = 7;
            this.btChooseDir.Text = "选择目录";
            this.btChooseDir.UseVisualStyleBackColor = true;
            this.btChooseDir.Click += new System.EventHandler(this.btChooseDir_Click);
            // 
            // lbProcess
            // 
            this.lbProcess.AllowDrop = true;
            this.lbProcess.BackColor = System.Drawing.Color.White;
            this.lbProcess.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbProcess.ForeColor = System.Drawing.Color.DarkRed;
            this.lbProcess.Location = new System.Drawing.Point(15, 26);
            this.lbProcess.Name = "lbProcess";
            this.lbProcess.Size = new System.Drawing.Size(515, 73);
            this.lbProcess.TabIndex = 9;
            this.lbProcess.Text = "点击“选择图片”或“选择目录”按钮，或拖拽图片到本窗口直接进入处理";
            this.lbProcess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbProcess.DragDrop += new System.Windows.Forms.DragEventHandler(this.lbProcess_DragDrop);
            this.lbProcess.DragEnter += new System.Windows.Forms.DragEventHandler(this.lbProcess_DragEnter);
            // 
            // pBoxInfo
            // 
            this.pBoxInfo.Image = global::ImageBatch.Properties.Resources.go_process;
            this.pBoxInfo.Location = new System.Drawing.Point(9, 39);
            this.pBoxInfo.Name = "pBoxInfo";
            this.pBoxInfo.Size = new System.Drawing.Size(60, 60);
            this.pBoxInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pBoxInfo.TabIndex = 3;
            this.pBoxInfo.TabStop = false;
            // 
            // DirectProcessDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(544, 152);
            this.Controls.Add(this.lbProcess);
            this.Controls.Add(this.btChooseDir);
            this.Controls.Add(this.btChooseFile);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.pBoxInfo);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DirectProcessDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "免加载处理";
            this.Load += new System.EventHandler(this.DirectProcessDlg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProcessDlg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.PictureBox pBoxInfo;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Button btChooseFile;
        private System.Windows.Forms.Button btChooseDir;
        private System.Windows.Forms.Label lbProcess;
    }
}
