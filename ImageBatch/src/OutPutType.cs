/*
 * A fixed dialog for choosing where processed pictures go. Its two radio buttons share one group
 * and start on the other-folder choice, Enter and Esc act as OK and Cancel, and IsCover reads the
 * cover choice.
 */
using System.Windows.Forms;

namespace ImageBatch
{
    /// <summary>
    /// 输出方式对话框：覆盖原图片，或保存到其他目录（默认）
    /// </summary>
    public class OutPutType : Form
    {
        private System.Windows.Forms.RadioButton rbCover;
        private System.Windows.Forms.RadioButton rbOtherDir;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;

        public OutPutType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否覆盖原图片
        /// </summary>
        public bool IsCover
        {
            get { return rbCover.Checked; }
        }

        private void InitializeComponent()
        {
            this.rbCover = new System.Windows.Forms.RadioButton();
            this.rbOtherDir = new System.Windows.Forms.RadioButton();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbCover
            // 
            this.rbCover.AutoSize = true;
            this.rbCover.Location = new System.Drawing.Point(24, 20);
            this.rbCover.Name = "rbCover";
            this.rbCover.TabIndex = 0;
            this.rbCover.Text = "覆盖原图片";
            // 
            // rbOtherDir
            // 
            this.rbOtherDir.AutoSize = true;
            this.rbOtherDir.Checked = true;
            this.rbOtherDir.Location = new System.Drawing.Point(24, 48);
            this.rbOtherDir.Name = "rbOtherDir";
            this.rbOtherDir.TabIndex = 1;
            this.rbOtherDir.TabStop = true;
            this.rbOtherDir.Text = "保存到其他目录";
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(92, 84);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(173, 84);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // OutPutType
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(264, 120);
            this.Controls.Add(this.rbCover);
            this.Controls.Add(this.rbOtherDir);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutPutType";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输出方式";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
