namespace ImageBatch
{
    partial class MainForm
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
            this.btAddImage = new System.Windows.Forms.Button();
            this.btAddText = new System.Windows.Forms.Button();
            this.btAddBackground = new System.Windows.Forms.Button();
            this.btDeleteTask = new System.Windows.Forms.Button();
            this.btDirectProcess = new System.Windows.Forms.Button();
            this.lvImages = new System.Windows.Forms.ListView();
            this.chFileName = new System.Windows.Forms.ColumnHeader();
            this.chFileType = new System.Windows.Forms.ColumnHeader();
            this.chFileSize = new System.Windows.Forms.ColumnHeader();
            this.chResolution = new System.Windows.Forms.ColumnHeader();
            this.lbTasks = new System.Windows.Forms.ListBox();
            this.pbProcess = new System.Windows.Forms.ProgressBar();
            this.lbStatus = new System.Windows.Forms.Label();
            this.btStart = new System.Windows.Forms.Button();
            this.btStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btAddImage
            // 
            this.btAddImage.Location = new System.Drawing.Point(12, 12);
            this.btAddImage.Name = "btAddImage";
            this.btAddImage.Size = new System.Drawing.Size(95, 23);
            this.btAddImage.TabIndex = 0;
            this.btAddImage.Text = "添加图片";
            this.btAddImage.UseVisualStyleBackColor = true;
            this.btAddImage.Click += new System.EventHandler(this.btAddImage_Click);
            // 
            // btAddText
            // 
            this.btAddText.Location = new System.Drawing.Point(113, 12);
            this.btAddText.Name = "btAddText";
            this.btAddText.Size = new System.Drawing.Size(95, 23);
            this.btAddText.TabIndex = 1;
            this.btAddText.Text = "添加文字水印";
            this.btAddText.UseVisualStyleBackColor = true;
            this.btAddText.Click += new System.EventHandler(this.btAddText_Click);
            // 
            // btAddBackground
            // 
            this.btAddBackground.Location = new System.Drawing.Point(214, 12);
            this.btAddBackground.Name = "btAddBackground";
            this.btAddBackground.Size = new System.Drawing.Size(95, 23);
            this.btAddBackground.TabIndex = 2;
            this.btAddBackground.Text = "添加背景图片";
            this.btAddBackground.UseVisualStyleBackColor = true;
            this.btAddBackground.Click += new System.EventHandler(this.btAddBackground_Click);
            // 
            // btDeleteTask
            // 
            this.btDeleteTask.Location = new System.Drawing.Point(315, 12);
            this.btDeleteTask.Name = "btDeleteTask";
            this.btDeleteTask.Size = new System.Drawing.Size(95, 23);
            this.btDeleteTask.TabIndex = 3;
            this.btDeleteTask.Text = "删除任务";
            this.btDeleteTask.UseVisualStyleBackColor = true;
            this.btDeleteTask.Click += new System.EventHandler(this.btDeleteTask_Click);
            // 
            // btDirectProcess
            // 
            this.btDirectProcess.Location = new System.Drawing.Point(416, 12);
            this.btDirectProcess.Name = "btDirectProcess";
            this.btDirectProcess.Size = new System.Drawing.Size(95, 23);
            this.btDirectProcess.TabIndex = 4;
            this.btDirectProcess.Text = "免加载处理";
            this.btDirectProcess.UseVisualStyleBackColor = true;
            this.btDirectProcess.Click += new System.EventHandler(this.btDirectProcess_Click);
            // 
            // lvImages
            // 
            this.lvImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvImages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFileName,
            this.chFileType,
            this.chFileSize,
            this.chResolution});
            this.lvImages.FullRowSelect = true;
            this.lvImages.HideSelection = false;
            this.lvImages.Location = new System.Drawing.Point(12, 41);
            this.lvImages.MultiSelect = false;
            this.lvImages.Name = "lvImages";
            this.lvImages.Size = new System.Drawing.Size(520, 360);
            this.lvImages.TabIndex = 5;
            this.lvImages.UseCompatibleStateImageBehavior = false;
            this.lvImages.View = System.Windows.Forms.View.Details;
            this.lvImages.SelectedIndexChanged += new System.EventHandler(this.lvImages_SelectedIndexChanged);
            // 
            // chFileName
            // 
            this.chFileName.Text = "文件名";
            this.chFileName.Width = 200;
            // 
            // chFileType
            // 
            this.chFileType.Text = "类型";
            this.chFileType.Width = 100;
            // 
            // chFileSize
            // 
            this.chFileSize.Text = "大小";
            this.chFileSize.Width = 90;
            // 
            // chResolution
            // 
            this.chResolution.Text = "分辨率";
            this.chResolution.Width = 100;
            // 
            // lbTasks
            // 
            this.lbTasks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTasks.IntegralHeight = false;
            this.lbTasks.ItemHeight = 12;
            this.lbTasks.Location = new System.Drawing.Point(544, 41);
            this.lbTasks.Name = "lbTasks";
            this.lbTasks.Size = new System.Drawing.Size(200, 360);
            this.lbTasks.TabIndex = 6;
            this.lbTasks.DoubleClick += new System.EventHandler(this.lbTasks_DoubleClick);
            // 
            // pbProcess
            // 
            this.pbProcess.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProcess.Location = new System.Drawing.Point(12, 412);
            this.pbProcess.Name = "pbProcess";
            this.pbProcess.Size = new System.Drawing.Size(520, 23);
            this.pbProcess.Step = 1;
            this.pbProcess.TabIndex = 7;
            // 
            // lbStatus
            // 
            this.lbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbStatus.Location = new System.Drawing.Point(12, 441);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(520, 18);
            this.lbStatus.TabIndex = 8;
            // 
            // btStart
            // 
            this.btStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btStart.Location = new System.Drawing.Point(544, 412);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(95, 23);
            this.btStart.TabIndex = 9;
            this.btStart.Text = "开始处理";
            this.btStart.UseVisualStyleBackColor = true;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // btStop
            // 
            this.btStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btStop.Enabled = false;
            this.btStop.Location = new System.Drawing.Point(649, 412);
            this.btStop.Name = "btStop";
            this.btStop.Size = new System.Drawing.Size(95, 23);
            this.btStop.TabIndex = 10;
            this.btStop.Text = "停止";
            this.btStop.UseVisualStyleBackColor = true;
            this.btStop.Click += new System.EventHandler(this.btStop_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 468);
            this.Controls.Add(this.btAddImage);
            this.Controls.Add(this.btAddText);
            this.Controls.Add(this.btAddBackground);
            this.Controls.Add(this.btDeleteTask);
            this.Controls.Add(this.btDirectProcess);
            this.Controls.Add(this.lvImages);
            this.Controls.Add(this.lbTasks);
            this.Controls.Add(this.pbProcess);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.btStart);
            this.Controls.Add(this.btStop);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图片批处理";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btAddImage;
        private System.Windows.Forms.Button btAddText;
        private System.Windows.Forms.Button btAddBackground;
        private System.Windows.Forms.Button btDeleteTask;
        private System.Windows.Forms.Button btDirectProcess;
        private System.Windows.Forms.ListView lvImages;
        private System.Windows.Forms.ColumnHeader chFileName;
        private System.Windows.Forms.ColumnHeader chFileType;
        private System.Windows.Forms.ColumnHeader chFileSize;
        private System.Windows.Forms.ColumnHeader chResolution;
        private System.Windows.Forms.ListBox lbTasks;
        private System.Windows.Forms.ProgressBar pbProcess;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Button btStart;
        private System.Windows.Forms.Button btStop;
    }
}
