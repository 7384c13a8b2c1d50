using System;
using System.Windows.Forms;
using ComImgProc;

namespace ImageBatch
{
    /// <summary>
    /// 目标文件已存在时询问如何处理。每个按钮的 Tag 是它代表的处理方式，点击后写入 Result 并关闭；
    /// 直接关闭窗口时 Result 保持 NO_ACTION，这个文件不覆盖，下一个文件再问。
    /// </summary>
    public class HowToProcessDlg : Form
    {
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Button btYes;
        private System.Windows.Forms.Button btYesToAll;
        private System.Windows.Forms.Button btNo;
        private System.Windows.Forms.Button btNoToAll;

        private ProcessMethod result = ProcessMethod.NO_ACTION;

        public HowToProcessDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Info
        {
            get { return lbInfo.Text; }
            set { lbInfo.Text = value; }
        }

        /// <summary>
        /// 选择的处理方式
        /// </summary>
        public ProcessMethod Result
        {
            get { return result; }
        }

        private void bt_Click(object sender, EventArgs e)
        {
            // The cast relies on every button having a ProcessMethod Tag set in
            // InitializeComponent. A button without one would throw here.
            result = (ProcessMethod)((Button)sender).Tag;
            // The caller reads Result after ShowDialog returns. Closing a modal form only hides
            // it, so the caller must dispose it.
            Close();
        }

        private void InitializeComponent()
        {
            this.lbInfo = new System.Windows.Forms.Label();
            this.btYes = new System.Windows.Forms.Button();
            this.btYesToAll = new System.Windows.Forms.Button();
            this.btNo = new System.Windows.Forms.Button();
            this.btNoToAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbInfo
            // 
            this.lbInfo.Location = new System.Drawing.Point(12, 12);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(396, 60);
            this.lbInfo.TabIndex = 0;
            // 
            // btYes
            // 
            this.btYes.Location = new System.Drawing.Point(84, 80);
            this.btYes.Name = "btYes";
            this.btYes.Size = new System.Drawing.Size(75, 23);
            this.btYes.TabIndex = 1;
            this.btYes.Tag = ComImgProc.ProcessMethod.YES_TO_CURRENT;
            this.btYes.Text = "是";
            this.btYes.UseVisualStyleBackColor = true;
            this.btYes.Click += new System.EventHandler(this.bt_Click);
            // 
            // btYesToAll
            // 
            this.btYesToAll.Location = new System.Drawing.Point(165, 80);
            this.btYesToAll.Name = "btYesToAll";
            this.btYesToAll.Size = new System.Drawing.Size(75, 23);
            this.btYesToAll.TabIndex = 2;
            this.btYesToAll.Tag = ComImgProc.ProcessMethod.YES_TO_ALL;
            this.btYesToAll.Text = "全部是";
            this.btYesToAll.UseVisualStyleBackColor = true;
            this.btYesToAll.Click += new System.EventHandler(this.bt_Click);
            // 
            // btNo
            // 
            this.btNo.Location = new System.Drawing.Point(246, 80);
            this.btNo.Name = "btNo";
            this.btNo.Size = new System.Drawing.Size(75, 23);
            this.btNo.TabIndex = 3;
            this.btNo.Tag = ComImgProc.ProcessMethod.NO_TO_CURRENT;
            this.btNo.Text = "否";
            this.btNo.UseVisualStyleBackColor = true;
            this.btNo.Click += new System.EventHandler(this.bt_Click);
            // 
            // btNoToAll
            // 
            this.btNoToAll.Location = new System.Drawing.Point(327, 80);
            this.btNoToAll.Name = "btNoToAll";
            this.btNoToAll.Size = new System.Drawing.Size(75, 23);
            this.btNoToAll.TabIndex = 4;
            this.btNoToAll.Tag = ComImgProc.ProcessMethod.NO_TO_ALL;
            this.btNoToAll.Text = "全部否";
            this.btNoToAll.UseVisualStyleBackColor = true;
            this.btNoToAll.Click += new System.EventHandler(this.bt_Click);
            // 
            // HowToProcessDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 115);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.btYes);
            this.Controls.Add(this.btYesToAll);
            this.Controls.Add(this.btNo);
            this.Controls.Add(this.btNoToAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HowToProcessDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "提示";
            this.ResumeLayout(false);
        }
    }
}
