/*
 * A modal Windows Forms dialog that collects the settings for a text watermark and redraws a live
 * preview whenever any setting changes. The settings are the text, font, colour, an absolute or
 * nine-point relative position, and optional file name, auto-increment suffix and timestamp parts.
 * Callers set the properties before showing the form, Load pushes them into the controls, and the
 * user's edits flow back through change handlers into fields or stay in the controls. Each handler
 * raises TextInfoChanged, and TAddText_TextInfoChanged copies every setting into one InsertText
 * and redraws a clone of the source image. btOK validates the boxes, commits position and text,
 * and sets DialogResult.OK so the caller can read the properties back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;


using ImageBatch.Properties;
using ComImgProc;


namespace ImageBatch.Tasks
{
    /// <summary>
    /// State is split in two: text, position, font and colour live in the fields below, while the
    /// suffix, file-name and timestamp options are read straight from their controls through the
    /// properties.
    /// </summary>
    public class TAddText : Form
    {
        /// <summary>
        /// The watermark text. tbText_TextChanged overwrites it on every keystroke, so it tracks
        /// the box even if the dialog is later cancelled.
        /// </summary>
        private string text = "";
        /// <summary>
        /// Shared by both position modes: pixel coordinates in absolute mode, offsets from the
        /// chosen anchor in relative mode. Whichever box pair is active writes here, which is why
        /// switching modes re-reads that pair.
        /// </summary>
        private float xPosition = 0F;
        private float yPosition = 0F;
        /// <summary>
        /// Default ABSOLUTE. Load turns it into combo index 0 or 1, and btOK sets it again from the
        /// combo.
        /// </summary>
        private PositionType posType = PositionType.ABSOLUTE;
        /// <summary>
        /// Kept even in absolute mode, so Load can still highlight the stored anchor button and
        /// switching to relative mode shows it.
        /// </summary>
        private NinePosition relativePos = NinePosition.CENTER;
        /// <summary>
        /// Null until Load replaces it with the form's own Font. The font handlers read its Size
        /// and Style, so they must not run before Load.
        /// </summary>
        private Font textFont = null;//{文字字体}
        private Color textColor = Color.FromKnownColor(KnownColor.Black);//{文字颜色}
        /// <summary>
        /// The image the preview draws on. Load sets it to MainForm.CurrentImage or the bundled
        /// sample, and it is only ever cloned here, never drawn on directly.
        /// </summary>
        private Image srcImage;
        /// <summary>
        /// A single InsertText reused for every redraw. All of its settings are overwritten before
        /// each AddText call.
        /// </summary>
        private InsertText preView = new InsertText();
#region UI

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cbPositionType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.Button btFont;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lbFontView;
        private System.Windows.Forms.Label lbFontColor;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbFontSize;
        private System.Windows.Forms.ComboBox cbFontName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btFontColor;
        private System.Windows.Forms.TextBox tbY;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbX;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbRelativeY;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbRelativeX;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btBottomRight;
        private System.Windows.Forms.Button btBottomCenter;
        private System.Windows.Forms.Button btBottomLeft;
        private System.Windows.Forms.Button btCenterRight;
        private System.Windows.Forms.Button btCenter;
        private System.Windows.Forms.Button btCenterLeft;
        private System.Windows.Forms.Button btTopRight;
        private System.Windows.Forms.Button btTopCenter;
        private System.Windows.Forms.Button btTopLeft;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lbNinePosition;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox pbPreview;
        private System.Windows.Forms.GroupBox gbRelative;
        private System.Windows.Forms.GroupBox gbAbsolute;
        private System.Windows.Forms.CheckBox chkBoxAddSuffix;
        private System.Windows.Forms.Panel panelAutoSuffix;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nBitNum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nFirstNum;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cbTail;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox chkBoxAddFileName;
        private System.Windows.Forms.CheckBox chkBoxAddTime;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panelAddTime;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbRadEnd;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tbRadBegin;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbTsSecond;
        private System.Windows.Forms.DateTimePicker dtInitialTime;

        /// <summary>
        /// Only builds the controls; the property values are copied into them later in Load.
        /// </summary>
        public TAddText()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Setting the index here makes AutoTail read NUM_WITH_NO_BRACKET by default. The cbTail handler it
            // triggers draws nothing, because TextInfoChanged has no subscriber until Load.
            this.cbTail.SelectedIndex = 0;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal; base.Dispose then handles the
            // form's controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.panelAddTime = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tbRadEnd = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tbRadBegin = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tbTsSecond = new System.Windows.Forms.TextBox();
            this.dtInitialTime = new System.Windows.Forms.DateTimePicker();
            this.chkBoxAddTime = new System.Windows.Forms.CheckBox();
            this.chkBoxAddFileName = new System.Windows.Forms.CheckBox();
            this.panelAutoSuffix = new System.Windows.Forms.Panel();
            this.cbTail = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.nBitNum = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nFirstNum = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.chkBoxAddSuffix = new System.Windows.Forms.CheckBox();
            this.btFontColor = new System.Windows.Forms.Button();
            this.lbFontColor = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbFontSize = new System.Windows.Forms.TextBox();
            this.cbFontName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lbFontView = new System.Windows.Forms.Label();
            this.btFont = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gbRelative = new System.Windows.Forms.GroupBox();
            this.lbNinePosition = new System.Windows.Forms.Label();
            this.btTopCenter = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.btTopLeft = new System.Windows.Forms.Button();
            this.tbRelativeY = new System.Windows.Forms.TextBox();
            this.btTopRight = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.btCenterLeft = new System.Windows.Forms.Button();
            this.tbRelativeX = new System.Windows.Forms.TextBox();
            this.btCenter = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btCenterRight = new System.Windows.Forms.Button();
            this.btBottomRight = new System.Windows.Forms.Button();
            this.btBottomLeft = new System.Windows.Forms.Button();
            this.btBottomCenter = new System.Windows.Forms.Button();
            this.gbAbsolute = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbX = new System.Windows.Forms.TextBox();
            this.tbY = new System.Windows.Forms.TextBox();
            this.cbPositionType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            this.panelAddTime.SuspendLayout();
            this.panelAutoSuffix.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBitNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nFirstNum)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbRelative.SuspendLayout();
            this.gbAbsolute.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(507, 712);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(426, 712);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 3;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.panelAddTime);
            this.groupBox1.Controls.Add(this.chkBoxAddTime);
            this.groupBox1.Controls.Add(this.chkBoxAddFileName);
            this.groupBox1.Controls.Add(this.panelAutoSuffix);
            this.groupBox1.Controls.Add(this.chkBoxAddSuffix);
            this.groupBox1.Controls.Add(this.btFontColor);
            this.groupBox1.Controls.Add(this.lbFontColor);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbFontSize);
            this.groupBox1.Controls.Add(this.cbFontName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.btFont);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbText);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(570, 282);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "文本内容";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.DarkRed;
            this.label19.Location = new System.Drawing.Point(114, 143);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(281, 12);
            this.label19.TabIndex = 23;
            this.label19.Text = "提示：时间戳的值为初始时间戳+递增间隔+随机范围";
            // 
            // panelAddTime
            // 
            this.panelAddTime.Controls.Add(this.label21);
            this.panelAddTime.Controls.Add(this.label20);
            this.panelAddTime.Controls.Add(this.tbRadEnd);
            this.panelAddTime.Controls.Add(this.label18);
            this.panelAddTime.Controls.Add(this.tbRadBegin);
            this.panelAddTime.Controls.Add(this.label17);
            this.panelAddTime.Controls.Add(this.label16);
            this.panelAddTime.Controls.Add(this.tbTsSecond);
            this.panelAddTime.Controls.Add(this.dtInitialTime);
            this.panelAddTime.Enabled = false;
            this.panelAddTime.Location = new System.Drawing.Point(6, 159);
            this.panelAddTime.Name = "panelAddTime";
            this.panelAddTime.Size = new System.Drawing.Size(552, 33);
            this.panelAddTime.TabIndex = 15;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(514, 10);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(17, 12);
            this.label21.TabIndex = 17;
            this.label21.Text = "秒";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(291, 10);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(17, 12);
            this.label20.TabIndex = 16;
            this.label20.Text = "秒";
            // 
            // tbRadEnd
            // 
            this.tbRadEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRadEnd.Font = new System.Drawing.Font("宋体", 9F);
            this.tbRadEnd.Location = new System.Drawing.Point(463, 6);
            this.tbRadEnd.Name = "tbRadEnd";
            this.tbRadEnd.Size = new System.Drawing.Size(45, 21);
            this.tbRadEnd.TabIndex = 15;
            this.tbRadEnd.Text = "0";
            this.tbRadEnd.Leave += new System.EventHandler(this.tbRadEnd_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(442, 10);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(17, 12);
            this.label18.TabIndex = 14;
            this.label18.Text = "到";
            // 
            // tbRadBegin
            // 
            this.tbRadBegin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRadBegin.Font = new System.Drawing.Font("宋体", 9F);
            this.tbRadBegin.Location = new System.Drawing.Point(390, 6);
            this.tbRadBegin.Name = "tbRadBegin";
            this.tbRadBegin.Size = new System.Drawing.Size(45, 21);
            this.tbRadBegin.TabIndex = 13;
            this.tbRadBegin.Text = "0";
            this.tbRadBegin.Leave += new System.EventHandler(this.tbRadBegin_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(322, 10);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 12;
            this.label17.Text = "随机范围：";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(177, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 11;
            this.label16.Text = "递增间隔：";
            // 
            // tbTsSecond
            // 
            this.tbTsSecond.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTsSecond.Font = new System.Drawing.Font("宋体", 9F);
            this.tbTsSecond.Location = new System.Drawing.Point(242, 6);
            this.tbTsSecond.Name = "tbTsSecond";
            this.tbTsSecond.Size = new System.Drawing.Size(45, 21);
            this.tbTsSecond.TabIndex = 10;
            this.tbTsSecond.Text = "0";
            this.tbTsSecond.Leave += new System.EventHandler(this.tbTsSecond_Leave);
            // 
            // dtInitialTime
            // 
            this.dtInitialTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtInitialTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtInitialTime.Location = new System.Drawing.Point(17, 6);
            this.dtInitialTime.Name = "dtInitialTime";
            this.dtInitialTime.Size = new System.Drawing.Size(152, 21);
            this.dtInitialTime.TabIndex = 0;
            this.dtInitialTime.ValueChanged += new System.EventHandler(this.dtInitialTime_ValueChanged);
            // 
            // chkBoxAddTime
            // 
            this.chkBoxAddTime.AutoSize = true;
            this.chkBoxAddTime.Location = new System.Drawing.Point(19, 141);
            this.chkBoxAddTime.Name = "chkBoxAddTime";
            this.chkBoxAddTime.Size = new System.Drawing.Size(84, 16);
            this.chkBoxAddTime.TabIndex = 14;
            this.chkBoxAddTime.Text = "添加时间戳";
            this.chkBoxAddTime.UseVisualStyleBackColor = true;
            this.chkBoxAddTime.CheckedChanged += new System.EventHandler(this.chkBoxAddTime_CheckedChanged);
            // 
            // chkBoxAddFileName
            // 
            this.chkBoxAddFileName.AutoSize = true;
            this.chkBoxAddFileName.Location = new System.Drawing.Point(19, 114);
            this.chkBoxAddFileName.Name = "chkBoxAddFileName";
            this.chkBoxAddFileName.Size = new System.Drawing.Size(204, 16);
            this.chkBoxAddFileName.TabIndex = 13;
            this.chkBoxAddFileName.Text = "添加图片文件名(不含文件名后缀)";
            this.chkBoxAddFileName.UseVisualStyleBackColor = true;
            this.chkBoxAddFileName.CheckedChanged += new System.EventHandler(this.chkBoxAddFileName_CheckedChanged);
            // 
            // panelAutoSuffix
            // 
            this.panelAutoSuffix.Controls.Add(this.cbTail);
            this.panelAutoSuffix.Controls.Add(this.label15);
            this.panelAutoSuffix.Controls.Add(this.label7);
            this.panelAutoSuffix.Controls.Add(this.nBitNum);
            this.panelAutoSuffix.Controls.Add(this.label5);
            this.panelAutoSuffix.Controls.Add(this.nFirstNum);
            this.panelAutoSuffix.Controls.Add(this.label13);
            this.panelAutoSuffix.Enabled = false;
            this.panelAutoSuffix.Location = new System.Drawing.Point(6, 222);
            this.panelAutoSuffix.Name = "panelAutoSuffix";
            this.panelAutoSuffix.Size = new System.Drawing.Size(552, 53);
            this.panelAutoSuffix.TabIndex = 12;
            // 
            // cbTail
            // 
            this.cbTail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTail.FormattingEnabled = true;
            this.cbTail.Items.AddRange(new object[] {
            "数字无括号",
            "数字加括号"});
            this.cbTail.Location = new System.Drawing.Point(104, 32);
            this.cbTail.Name = "cbTail";
            this.cbTail.Size = new System.Drawing.Size(150, 20);
            this.cbTail.TabIndex = 24;
            this.cbTail.SelectedIndexChanged += new System.EventHandler(this.cbTail_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(25, 36);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 12);
            this.label15.TabIndex = 23;
            this.label15.Text = "自动尾部：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.DarkRed;
            this.label7.Location = new System.Drawing.Point(406, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 12);
            this.label7.TabIndex = 22;
            this.label7.Text = "不够位数前置补0";
            // 
            // nBitNum
            // 
            this.nBitNum.Location = new System.Drawing.Point(351, 2);
            this.nBitNum.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nBitNum.Name = "nBitNum";
            this.nBitNum.Size = new System.Drawing.Size(43, 21);
            this.nBitNum.TabIndex = 21;
            this.nBitNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nBitNum.ValueChanged += new System.EventHandler(this.nBitNum_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(272, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 20;
            this.label5.Text = "有效位数：";
            // 
            // nFirstNum
            // 
            this.nFirstNum.Location = new System.Drawing.Point(104, 4);
            this.nFirstNum.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nFirstNum.Name = "nFirstNum";
            this.nFirstNum.Size = new System.Drawing.Size(150, 21);
            this.nFirstNum.TabIndex = 19;
            this.nFirstNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nFirstNum.ValueChanged += new System.EventHandler(this.nFirstNum_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(25, 8);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 18;
            this.label13.Text = "初始序号：";
            // 
            // chkBoxAddSuffix
            // 
            this.chkBoxAddSuffix.AutoSize = true;
            this.chkBoxAddSuffix.Location = new System.Drawing.Point(19, 200);
            this.chkBoxAddSuffix.Name = "chkBoxAddSuffix";
            this.chkBoxAddSuffix.Size = new System.Drawing.Size(108, 16);
            this.chkBoxAddSuffix.TabIndex = 11;
            this.chkBoxAddSuffix.Text = "添加自增长后缀";
            this.chkBoxAddSuffix.UseVisualStyleBackColor = true;
            this.chkBoxAddSuffix.CheckedChanged += new System.EventHandler(this.chkBoxAddSuffix_CheckedChanged);
            // 
            // btFontColor
            // 
            this.btFontColor.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btFontColor.Location = new System.Drawing.Point(329, 78);
            this.btFontColor.Name = "btFontColor";
            this.btFontColor.Size = new System.Drawing.Size(35, 25);
            this.btFontColor.TabIndex = 10;
            this.btFontColor.Text = "...";
            this.btFontColor.UseVisualStyleBackColor = true;
            this.btFontColor.Click += new System.EventHandler(this.btFontColor_Click);
            // 
            // lbFontColor
            // 
            this.lbFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbFontColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbFontColor.Location = new System.Drawing.Point(64, 80);
            this.lbFontColor.Name = "lbFontColor";
            this.lbFontColor.Size = new System.Drawing.Size(259, 20);
            this.lbFontColor.TabIndex = 9;
            this.lbFontColor.Text = "        ";
            this.lbFontColor.DoubleClick += new System.EventHandler(this.lbFontColor_DoubleClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 84);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "颜色：";
            // 
            // tbFontSize
            // 
            this.tbFontSize.Font = new System.Drawing.Font("宋体", 9F);
            this.tbFontSize.Location = new System.Drawing.Point(279, 50);
            this.tbFontSize.Name = "tbFontSize";
            this.tbFontSize.Size = new System.Drawing.Size(45, 21);
            this.tbFontSize.TabIndex = 7;
            this.tbFontSize.Text = "9";
            this.tbFontSize.TextChanged += new System.EventHandler(this.tbFontSize_TextChanged);
            // 
            // cbFontName
            // 
            this.cbFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontName.FormattingEnabled = true;
            this.cbFontName.Location = new System.Drawing.Point(64, 50);
            this.cbFontName.Name = "cbFontName";
            this.cbFontName.Size = new System.Drawing.Size(165, 20);
            this.cbFontName.TabIndex = 6;
            this.cbFontName.SelectedIndexChanged += new System.EventHandler(this.cbFontName_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(236, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "大小：";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lbFontView);
            this.groupBox4.Location = new System.Drawing.Point(370, 19);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(188, 81);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "示例";
            // 
            // lbFontView
            // 
            this.lbFontView.AutoSize = true;
            this.lbFontView.Location = new System.Drawing.Point(24, 34);
            this.lbFontView.Name = "lbFontView";
            this.lbFontView.Size = new System.Drawing.Size(71, 12);
            this.lbFontView.TabIndex = 1;
            this.lbFontView.Text = "文本 AaBbCc";
            // 
            // btFont
            // 
            this.btFont.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btFont.Location = new System.Drawing.Point(329, 48);
            this.btFont.Name = "btFont";
            this.btFont.Size = new System.Drawing.Size(35, 25);
            this.btFont.TabIndex = 3;
            this.btFont.Text = "...";
            this.btFont.UseVisualStyleBackColor = true;
            this.btFont.Click += new System.EventHandler(this.btFont_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "字体：";
            // 
            // tbText
            // 
            this.tbText.Font = new System.Drawing.Font("宋体", 9F);
            this.tbText.Location = new System.Drawing.Point(64, 19);
            this.tbText.Name = "tbText";
            this.tbText.Size = new System.Drawing.Size(300, 21);
            this.tbText.TabIndex = 1;
            this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "文本：";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.gbRelative);
            this.groupBox2.Controls.Add(this.gbAbsolute);
            this.groupBox2.Controls.Add(this.cbPositionType);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Location = new System.Drawing.Point(12, 300);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(570, 183);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "文本位置";
            // 
            // gbRelative
            // 
            this.gbRelative.Controls.Add(this.lbNinePosition);
            this.gbRelative.Controls.Add(this.btTopCenter);
            this.gbRelative.Controls.Add(this.label12);
            this.gbRelative.Controls.Add(this.btTopLeft);
            this.gbRelative.Controls.Add(this.tbRelativeY);
            this.gbRelative.Controls.Add(this.btTopRight);
            this.gbRelative.Controls.Add(this.label11);
            this.gbRelative.Controls.Add(this.btCenterLeft);
            this.gbRelative.Controls.Add(this.tbRelativeX);
            this.gbRelative.Controls.Add(this.btCenter);
            this.gbRelative.Controls.Add(this.label10);
            this.gbRelative.Controls.Add(this.btCenterRight);
            this.gbRelative.Controls.Add(this.btBottomRight);
            this.gbRelative.Controls.Add(this.btBottomLeft);
            this.gbRelative.Controls.Add(this.btBottomCenter);
            this.gbRelative.Location = new System.Drawing.Point(238, 67);
            this.gbRelative.Name = "gbRelative";
            this.gbRelative.Size = new System.Drawing.Size(320, 110);
            this.gbRelative.TabIndex = 1;
            this.gbRelative.TabStop = false;
            this.gbRelative.Text = "相对位置";
            // 
            // lbNinePosition
            // 
            this.lbNinePosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbNinePosition.AutoSize = true;
            this.lbNinePosition.Location = new System.Drawing.Point(231, 23);
            this.lbNinePosition.Name = "lbNinePosition";
            this.lbNinePosition.Size = new System.Drawing.Size(29, 12);
            this.lbNinePosition.TabIndex = 25;
            this.lbNinePosition.Text = "居中";
            // 
            // btTopCenter
            // 
            this.btTopCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTopCenter.BackColor = System.Drawing.Color.Transparent;
            this.btTopCenter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btTopCenter.Location = new System.Drawing.Point(51, 17);
            this.btTopCenter.Name = "btTopCenter";
            this.btTopCenter.Size = new System.Drawing.Size(35, 25);
            this.btTopCenter.TabIndex = 12;
            this.btTopCenter.UseVisualStyleBackColor = false;
            this.btTopCenter.Click += new System.EventHandler(this.btTopCenter_Click);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(156, 23);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 24;
            this.label12.Text = "相对位置：";
            // 
            // btTopLeft
            // 
            this.btTopLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.btTopLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btTopLeft.Location = new System.Drawing.Point(10, 17);
            this.btTopLeft.Name = "btTopLeft";
            this.btTopLeft.Size = new System.Drawing.Size(35, 25);
            this.btTopLeft.TabIndex = 11;
            this.btTopLeft.UseVisualStyleBackColor = false;
            this.btTopLeft.Click += new System.EventHandler(this.btTopLeft_Click);
            // 
            // tbRelativeY
            // 
            this.tbRelativeY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRelativeY.Font = new System.Drawing.Font("宋体", 9F);
            this.tbRelativeY.Location = new System.Drawing.Point(231, 81);
            this.tbRelativeY.Name = "tbRelativeY";
            this.tbRelativeY.Size = new System.Drawing.Size(45, 21);
            this.tbRelativeY.TabIndex = 23;
            this.tbRelativeY.Text = "0";
            this.tbRelativeY.TextChanged += new System.EventHandler(this.tbRelativeY_TextChanged);
            // 
            // btTopRight
            // 
            this.btTopRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btTopRight.BackColor = System.Drawing.Color.Transparent;
            this.btTopRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btTopRight.Location = new System.Drawing.Point(92, 17);
            this.btTopRight.Name = "btTopRight";
            this.btTopRight.Size = new System.Drawing.Size(35, 25);
            this.btTopRight.TabIndex = 13;
            this.btTopRight.UseVisualStyleBackColor = false;
            this.btTopRight.Click += new System.EventHandler(this.btTopRight_Click);
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(156, 85);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 22;
            this.label11.Text = "垂直偏移：";
            // 
            // btCenterLeft
            // 
            this.btCenterLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCenterLeft.BackColor = System.Drawing.Color.Transparent;
            this.btCenterLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btCenterLeft.Location = new System.Drawing.Point(10, 48);
            this.btCenterLeft.Name = "btCenterLeft";
            this.btCenterLeft.Size = new System.Drawing.Size(35, 25);
            this.btCenterLeft.TabIndex = 14;
            this.btCenterLeft.UseVisualStyleBackColor = false;
            this.btCenterLeft.Click += new System.EventHandler(this.btCenterLeft_Click);
            // 
            // tbRelativeX
            // 
            this.tbRelativeX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRelativeX.Font = new System.Drawing.Font("宋体", 9F);
            this.tbRelativeX.Location = new System.Drawing.Point(231, 50);
            this.tbRelativeX.Name = "tbRelativeX";
            this.tbRelativeX.Size = new System.Drawing.Size(45, 21);
            this.tbRelativeX.TabIndex = 21;
            this.tbRelativeX.Text = "0";
            this.tbRelativeX.TextChanged += new System.EventHandler(this.tbRelativeX_TextChanged);
            // 
            // btCenter
            // 
            this.btCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCenter.BackColor = System.Drawing.Color.Transparent;
            this.btCenter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btCenter.Location = new System.Drawing.Point(51, 48);
            this.btCenter.Name = "btCenter";
            this.btCenter.Size = new System.Drawing.Size(35, 25);
            this.btCenter.TabIndex = 15;
            this.btCenter.UseVisualStyleBackColor = false;
            this.btCenter.Click += new System.EventHandler(this.btCenter_Click);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(156, 54);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 20;
            this.label10.Text = "水平偏移：";
            // 
            // btCenterRight
            // 
            this.btCenterRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCenterRight.BackColor = System.Drawing.Color.Transparent;
            this.btCenterRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btCenterRight.Location = new System.Drawing.Point(92, 48);
            this.btCenterRight.Name = "btCenterRight";
            this.btCenterRight.Size = new System.Drawing.Size(35, 25);
            this.btCenterRight.TabIndex = 16;
            this.btCenterRight.UseVisualStyleBackColor = false;
            this.btCenterRight.Click += new System.EventHandler(this.btCenterRight_Click);
            // 
            // btBottomRight
            // 
            this.btBottomRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btBottomRight.BackColor = System.Drawing.Color.Transparent;
            this.btBottomRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btBottomRight.Location = new System.Drawing.Point(92, 79);
            this.btBottomRight.Name = "btBottomRight";
            this.btBottomRight.Size = new System.Drawing.Size(35, 25);
            this.btBottomRight.TabIndex = 19;
            this.btBottomRight.UseVisualStyleBackColor = false;
            this.btBottomRight.Click += new System.EventHandler(this.btBottomRight_Click);
            // 
            // btBottomLeft
            // 
            this.btBottomLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btBottomLeft.BackColor = System.Drawing.Color.Transparent;
            this.btBottomLeft.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btBottomLeft.Location = new System.Drawing.Point(10, 79);
            this.btBottomLeft.Name = "btBottomLeft";
            this.btBottomLeft.Size = new System.Drawing.Size(35, 25);
            this.btBottomLeft.TabIndex = 17;
            this.btBottomLeft.UseVisualStyleBackColor = false;
            this.btBottomLeft.Click += new System.EventHandler(this.btBottomLeft_Click);
            // 
            // btBottomCenter
            // 
            this.btBottomCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btBottomCenter.BackColor = System.Drawing.Color.Transparent;
            this.btBottomCenter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btBottomCenter.Location = new System.Drawing.Point(51, 79);
            this.btBottomCenter.Name = "btBottomCenter";
            this.btBottomCenter.Size = new System.Drawing.Size(35, 25);
            this.btBottomCenter.TabIndex = 18;
            this.btBottomCenter.UseVisualStyleBackColor = false;
            this.btBottomCenter.Click += new System.EventHandler(this.btBottomCenter_Click);
            // 
            // gbAbsolute
            // 
            this.gbAbsolute.Controls.Add(this.label9);
            this.gbAbsolute.Controls.Add(this.label8);
            this.gbAbsolute.Controls.Add(this.tbX);
            this.gbAbsolute.Controls.Add(this.tbY);
            this.gbAbsolute.Location = new System.Drawing.Point(238, 16);
            this.gbAbsolute.Name = "gbAbsolute";
            this.gbAbsolute.Size = new System.Drawing.Size(320, 45);
            this.gbAbsolute.TabIndex = 1;
            this.gbAbsolute.TabStop = false;
            this.gbAbsolute.Text = "绝对位置";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(156, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 10;
            this.label9.Text = "垂直坐标：";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 8;
            this.label8.Text = "水平坐标：";
            // 
            // tbX
            // 
            this.tbX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbX.Font = new System.Drawing.Font("宋体", 9F);
            this.tbX.Location = new System.Drawing.Point(81, 15);
            this.tbX.Name = "tbX";
            this.tbX.Size = new System.Drawing.Size(45, 21);
            this.tbX.TabIndex = 9;
            this.tbX.Text = "0";
            this.tbX.TextChanged += new System.EventHandler(this.tbX_TextChanged);
            // 
            // tbY
            // 
            this.tbY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbY.Font = new System.Drawing.Font("宋体", 9F);
            this.tbY.Location = new System.Drawing.Point(231, 15);
            this.tbY.Name = "tbY";
            this.tbY.Size = new System.Drawing.Size(45, 21);
            this.tbY.TabIndex = 11;
            this.tbY.Text = "0";
            this.tbY.TextChanged += new System.EventHandler(this.tbY_TextChanged);
            // 
            // cbPositionType
            // 
            this.cbPositionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPositionType.FormattingEnabled = true;
            this.cbPositionType.Items.AddRange(new object[] {
            "绝对位置",
            "相对位置"});
            this.cbPositionType.Location = new System.Drawing.Point(64, 31);
            this.cbPositionType.Name = "cbPositionType";
            this.cbPositionType.Size = new System.Drawing.Size(165, 20);
            this.cbPositionType.TabIndex = 4;
            this.cbPositionType.SelectedIndexChanged += new System.EventHandler(this.cbPositionType_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "类型：";
            // 
            // label14
            // 
            this.label14.ForeColor = System.Drawing.Color.DarkRed;
            this.label14.Location = new System.Drawing.Point(20, 106);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(209, 49);
            this.label14.TabIndex = 14;
            this.label14.Text = "提示：水平坐标或偏移方向为从左至右，垂直坐标或偏移方向为从上至下；单位为像素";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.pbPreview);
            this.groupBox3.Location = new System.Drawing.Point(12, 488);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(570, 220);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "预览示意图";
            // 
            // pbPreview
            // 
            this.pbPreview.Image = global::ImageBatch.Properties.Resources.lena;
            this.pbPreview.Location = new System.Drawing.Point(185, 13);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(200, 200);
            this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPreview.TabIndex = 0;
            this.pbPreview.TabStop = false;
            // 
            // TAddText
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(594, 742);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TAddText";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加文字水印";
            this.Load += new System.EventHandler(this.TAddText_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelAddTime.ResumeLayout(false);
            this.panelAddTime.PerformLayout();
            this.panelAutoSuffix.ResumeLayout(false);
            this.panelAutoSuffix.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBitNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nFirstNum)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbRelative.ResumeLayout(false);
            this.gbRelative.PerformLayout();
            this.gbAbsolute.ResumeLayout(false);
            this.gbAbsolute.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
#endregion UI

        /// <summary>
        /// A plain field accessor. Setting it neither updates tbText nor raises TextInfoChanged;
        /// Load copies the value into tbText.
        /// </summary>
        public string TextInfo
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        /// <summary>
        /// Raised after each setting change. Load subscribes this form's own preview refresh, so
        /// any raise before Load reaches no handler.
        /// </summary>
        public event EventHandler TextInfoChanged;

        /// <summary>
        /// The delegate is copied to a local first so the null check and the call see the same
        /// invocation list.
        /// </summary>
        protected virtual void OnTextInfoChanged()
        {
            EventHandler eh = TextInfoChanged;

            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

#region 属性

        /// <summary>
        /// Reads the checkbox live. The setter fires chkBoxAddSuffix_CheckedChanged, which enables
        /// the suffix panel and raises TextInfoChanged.
        /// </summary>
        public bool IsAddSuffix
        {
            get
            {
                return chkBoxAddSuffix.Checked;
            }
            set
            {
                this.chkBoxAddSuffix.Checked = value;
            }
        }

        /// <summary>
        /// The NumericUpDown's decimal is rounded half away from zero before conversion, so 2.5
        /// gives 3. The designer limits it to 0–10000, and the setter throws
        /// ArgumentOutOfRangeException outside that range.
        /// </summary>
        public int FirstNum
        {
            get
            {
                return decimal.ToInt32(decimal.Round(nFirstNum.Value, MidpointRounding.AwayFromZero));
            }
            set
            {
                this.nFirstNum.Value = value;
            }
        }

        /// <summary>
        /// Same rounding as FirstNum. The range is 0–20 here, and the setter throws outside it.
        /// </summary>
        public int BitNum
        {
            get
            {
                return decimal.ToInt32(decimal.Round(nBitNum.Value, MidpointRounding.AwayFromZero));
            }
            set
            {
                this.nBitNum.Value = value;
            }
        }

        /// <summary>
        /// Index 0 maps to NUM_WITH_NO_BRACKET and 1 to NUM_WITH_BRACKET, matching the order of
        /// cbTail's items. Any other index, such as -1, reads as NUM_WITH_NO_BRACKET, and the setter
        /// leaves the selection alone for other enum values.
        /// </summary>
        public AutoTailType AutoTail
        {
            get
            {
                AutoTailType ret = AutoTailType.NUM_WITH_NO_BRACKET;
                switch (this.cbTail.SelectedIndex)
                {
                    case 0:
                        ret = AutoTailType.NUM_WITH_NO_BRACKET;
                        break;
                    case 1:
                        ret = AutoTailType.NUM_WITH_BRACKET;
                        break;
                }
                return ret;
            }
            set
            {
                switch (value)
                {
                    case AutoTailType.NUM_WITH_NO_BRACKET:
                        this.cbTail.SelectedIndex = 0;
                        break;
                    case AutoTailType.NUM_WITH_BRACKET:
                        this.cbTail.SelectedIndex = 1;
                        break;
                }
            }
        }


        /// <summary>
        /// Copies every setting into preView and replaces pbPreview's image. It reads TsSecond,
        /// RandomBegin and RandomEnd with Parse, so non-numeric text in those boxes, a null
        /// textFont or a null srcImage throws. The catch then swallows the exception and the
        /// previous preview stays on screen.
        /// </summary>
        protected void TAddText_TextInfoChanged(object sender, EventArgs e)
        {
            try
            {
                preView.Text = this.text;
                preView.XPosition = this.xPosition;
                preView.YPosition = this.yPosition;
                preView.FontName = this.textFont.Name;
                preView.FontSize = this.textFont.Size;
                // The style travels as the enum's ToString text; for example, Bold|Italic becomes
                // "Bold, Italic".
                preView.FontStyle = this.textFont.Style.ToString();
                // The dialog offers a single colour, so both colour ends get the same value.
                preView.ColorBegin = this.textColor;
                preView.ColorEnd = this.textColor;
                preView.PosType = this.posType;
                preView.RelativePos = this.relativePos;

                preView.IsAddSuffix = this.IsAddSuffix;
                preView.FirstNum = this.FirstNum;
                preView.AutoTail = this.AutoTail;
                preView.BitNum = this.BitNum;

                preView.IsAddFileName = this.IsAddFileName;

                preView.IsAddTime = this.IsAddTime;
                preView.InitialTime = this.InitialTime;
                preView.TsSecond = this.TsSecond;
                preView.RandomBegin = this.RandomBegin;
                preView.RandomEnd = this.RandomEnd;

                //{刷新预览图片}
                Image img = (Image)srcImage.Clone();

                // Called before every redraw, so the count preView keeps restarts each time the
                // preview is drawn.
                preView.ResetUsedCount();
                // The old image is disposed only after the PictureBox holds the new one, so the
                // control never shows a disposed image.
                Image oldPreview = pbPreview.Image;
                // A fixed literal is passed as the file name, because no real file exists for the
                // preview.
                pbPreview.Image = preView.AddText(img, "文件名");
                if (oldPreview != null)
                {
                    oldPreview.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Like the other field-backed properties below, the setter neither touches the controls
        /// nor redraws. It matters only before Load; after OK it holds the committed value.
        /// </summary>
        public float XPosition
        {
            get
            {
                return this.xPosition;
            }
            set
            {
                this.xPosition = value;
            }
        }

        public float YPosition
        {

            get
            {
                return this.yPosition;
            }
            set
            {
                this.yPosition = value;
            }
        }

        /// <summary>
        /// btOK sets this from cbPositionType; index 0 means ABSOLUTE, any other index means
        /// RELATIVE.
        /// </summary>
        public PositionType PosType
        {
            get
            {
                return this.posType;
            }
            set
            {
                this.posType = value;
            }
        }

        public NinePosition RelativePos
        {
            get
            {
                return this.relativePos;
            }
            set
            {
                this.relativePos = value;
            }
        }

        /// <summary>
        /// Null is allowed and is replaced in Load. After edits, the getter returns the same Font
        /// instance that lbFontView displays.
        /// </summary>
        public Font TextFont
        {
            get
            {
                return this.textFont;
            }
            set
            {
                this.textFont = value;
            }
        }

        public Color TextColor
        {
            get
            {
                return this.textColor;
            }
            set
            {
                this.textColor = value;
            }
        }

        public bool IsAddFileName
        {
            get
            {
                return this.chkBoxAddFileName.Checked;
            }
            set
            {
                this.chkBoxAddFileName.Checked = value;
            }
        }

        /// <summary>
        /// The setter fires chkBoxAddTime_CheckedChanged, which enables or disables panelAddTime to
        /// match.
        /// </summary>
        public bool IsAddTime
        {
            get
            {
                return this.chkBoxAddTime.Checked;
            }
            set
            {
                this.chkBoxAddTime.Checked = value;
            }
        }

        /// <summary>
        /// Backed by the DateTimePicker; its setter rejects values outside the picker's
        /// MinDate–MaxDate.
        /// </summary>
        public DateTime InitialTime
        {
            get
            {
                return this.dtInitialTime.Value;
            }
            set
            {
                this.dtInitialTime.Value = value;
            }
        }

        /// <summary>
        /// Parses the trimmed text with double.Parse in the current culture, so "abc" or an empty
        /// box throws FormatException. The setter writes value.ToString() and does not trigger the
        /// Leave handler.
        /// </summary>
        public double TsSecond
        {
            get
            {
                return double.Parse(this.tbTsSecond.Text.Trim());
            }
            set
            {
                this.tbTsSecond.Text = value.ToString();
            }
        }

        /// <summary>
        /// int.Parse of the trimmed box, so "1.5" or an empty box throws. btOK checks this with
        /// TryParse before reading it.
        /// </summary>
        public int RandomBegin
        {
            get
            {
                return int.Parse(this.tbRadBegin.Text.Trim());
            }
            set
            {
                this.tbRadBegin.Text = value.ToString();
            }
        }

        /// <summary>
        /// Same parsing rule as RandomBegin, applied to tbRadEnd.
        /// </summary>
        public int RandomEnd
        {
            get
            {
                return int.Parse(this.tbRadEnd.Text.Trim());
            }
            set
            {
                this.tbRadEnd.Text = value.ToString();
            }
        }

#endregion 属性

        /// <summary>
        /// Pushes the field values into the controls in a fixed order. It subscribes the preview,
        /// picks the image, fills the fonts, sets text and font, then sets the position, then
        /// forces one redraw. Many of these control writes fire change handlers that write the
        /// fields back; any exception aborts the rest and is swallowed.
        /// </summary>
        private void TAddText_Load(object sender, EventArgs e)
        {
            try
            {
                // Subscribed before srcImage and textFont are set, so handlers fired by the writes
                // below may redraw early. Those early redraws throw inside
                // TAddText_TextInfoChanged and are swallowed until both fields are ready.
                this.TextInfoChanged += new EventHandler(TAddText_TextInfoChanged);

                // With no image open in the main window, the preview falls back to the bundled
                // sample picture.
                if (MainForm.CurrentImage == null)
                {
                    srcImage = Resources.lena;
                }
                else
                {
                    srcImage = MainForm.CurrentImage;
                }

                //添加本地所有字体
                InstalledFontCollection ifc = new System.Drawing.Text.InstalledFontCollection();
                // Lists every installed family name in the order the collection returns them.
                for (int i = 0; i < ifc.Families.Length; i++)
                {
                    cbFontName.Items.Add(ifc.Families[i].Name);
                }
                ifc.Dispose();

                //添加文字及样式
                tbText.Text = this.text;
                // A caller that never set TextFont gets the dialog's own font as the starting
                // font.
                if (this.textFont == null)
                {
                    this.textFont = this.Font;
                }
                // IndexOf gives -1 when the family is not installed, leaving the combo without a
                // selection. A changed index fires cbFontName_SelectedIndexChanged, which replaces
                // textFont with a new Font of the same size and style.
                cbFontName.SelectedIndex = cbFontName.Items.IndexOf(this.textFont.Name);
                // A changed text fires tbFontSize_TextChanged, which rebuilds textFont again from
                // the combo's name, this size and the current style.
                this.tbFontSize.Text = this.textFont.Size.ToString();
                this.lbFontView.Font = this.textFont;

                lbFontColor.BackColor = this.textColor;
                lbFontView.ForeColor = this.textColor;


                //{位置设置}
                switch (this.posType)
                {
                    case PositionType.ABSOLUTE:
                        {
                            this.tbX.Text = xPosition.ToString();
                            this.tbY.Text = yPosition.ToString();

                            // Moving from -1 to 0 fires cbPositionType_SelectedIndexChanged, which
                            // enables gbAbsolute and re-reads tbX and tbY.
                            cbPositionType.SelectedIndex = 0;
                            switch (relativePos)
                            {
                                case NinePosition.TOP_LEFT:
                                    btTopLeft_Click(null, null);
                                    break;

                                case NinePosition.TOP_MIDDLE:
                                    btTopCenter_Click(null, null);
                                    break;

                                case NinePosition.TOP_RIGHT:
                                    btTopRight_Click(null, null);
                                    break;

                                case NinePosition.MIDDLE_LEFT:
                                    btCenterLeft_Click(null, null);
                                    break;
                               
                                case NinePosition.CENTER:
                                    btCenter_Click(null, null);
                                    break;
                               
                                case NinePosition.MIDDLE_RIGHT:
                                    btCenterRight_Click(null, null);
                                    break;
                                
                                case NinePosition.BOTTOM_LEFT:
                                    btBottomLeft_Click(null, null);
                                    break;
                                
                                case NinePosition.BOTTOM_MIDDLE:
                                    btBottomCenter_Click(null, null);
                                    break;
                                
                                case NinePosition.BOTTOM_RIGHT:
                                    btBottomRight_Click(null, null);
                                    break;
                            }
                            break;
                        }
                    case PositionType.RELATIVE:
                        {
                            switch (relativePos)
                            {
                                case NinePosition.TOP_LEFT:
                                    btTopLeft_Click(null, null);
                                    break;

                                case NinePosition.TOP_MIDDLE:
                                    btTopCenter_Click(null, null);
                                    break;

                                case NinePosition.TOP_RIGHT:
                                    btTopRight_Click(null, null);
                                    break;

                                case NinePosition.MIDDLE_LEFT:
                                    btCenterLeft_Click(null, null);
                                    break;
                               
                                case NinePosition.CENTER:
                                    btCenter_Click(null, null);
                                    break;
                               
                                case NinePosition.MIDDLE_RIGHT:
                                    btCenterRight_Click(null, null);
                                    break;
                               
                                case NinePosition.BOTTOM_LEFT:
                                    btBottomLeft_Click(null, null);
                                    break;
                                
                                case NinePosition.BOTTOM_MIDDLE:
                                    btBottomCenter_Click(null, null);
                                    break;
                                
                                case NinePosition.BOTTOM_RIGHT:
                                    btBottomRight_Click(null, null);
                                    break;
                            }
                            // The relative boxes get the stored offsets, while tbX and tbY keep
                            // their designer value "0".
                            tbRelativeX.Text = xPosition.ToString();
                            tbRelativeY.Text = yPosition.ToString();
                            cbPositionType.SelectedIndex = 1;

                            break;
                        }
                }

                // Forces a first redraw even when no control value changed and so no change
                // handler fired.
                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with a message box, leaving
        /// the dialog open because btOK has no DialogResult of its own. Only when every check
        /// passes are position and text committed and DialogResult set.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty text is accepted only when at least one of the file name, suffix or
                // timestamp parts is enabled.
                if ( tbText.Text == "" && chkBoxAddFileName.Checked == false && chkBoxAddSuffix.Checked == false && IsAddTime==false)
                {
                    MessageBox.Show(this, "文本不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Only the format is checked here; textFont already carries the size through
                // tbFontSize_TextChanged.
                if (tbFontSize.Text.Trim() == "")
                {
                    MessageBox.Show(this, "字体大小不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                float tmpFloat = 0F;
                if (!float.TryParse(tbFontSize.Text.Trim(), out tmpFloat))
                {
                    MessageBox.Show(this, "文本大小格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // RandomBegin and RandomEnd parse their boxes directly, so text that is not an
                // integer is reported first. Both are read only when the timestamp is on.
                int tmpInt = 0;
                if (IsAddTime && (!int.TryParse(tbRadBegin.Text.Trim(), out tmpInt) || !int.TryParse(tbRadEnd.Text.Trim(), out tmpInt)))
                {
                    MessageBox.Show(this, "随机范围格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A begin value equal to the end value passes; for example, begin 5 with end 3 is
                // rejected.
                if (IsAddTime && this.RandomBegin > this.RandomEnd)
                {
                    MessageBox.Show(this, "随机范围开始值不能大于结束值", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Index 0 is the absolute box pair; any other index, including -1, validates the
                // relative pair.
                if (cbPositionType.SelectedIndex == 0)
                {
                    if (tbX.Text.Trim() == "")
                    {
                        MessageBox.Show(this, "水平坐标不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (tbY.Text.Trim() == "")
                    {
                        MessageBox.Show(this, "垂直坐标不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (!float.TryParse(tbX.Text.Trim(), out tmpFloat))
                    {
                        MessageBox.Show(this, "水平坐标格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (!float.TryParse(tbY.Text.Trim(), out tmpFloat))
                    {
                        MessageBox.Show(this, "垂直坐标格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }


                    // The change handlers already keep these fields in step; this assignment makes
                    // the committed values match the validated boxes.
                    this.posType = PositionType.ABSOLUTE;
                    this.xPosition = float.Parse(tbX.Text.Trim());
                    this.yPosition = float.Parse(tbY.Text.Trim());
                }
                else
                {
                    if (tbRelativeX.Text.Trim() == "")
                    {
                        MessageBox.Show(this, "水平偏移不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (tbRelativeY.Text.Trim() == "")
                    {
                        MessageBox.Show(this, "垂直偏移不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (!float.TryParse(tbRelativeX.Text.Trim(), out tmpFloat))
                    {
                        MessageBox.Show(this, "水平偏移格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (!float.TryParse(tbRelativeY.Text.Trim(), out tmpFloat))
                    {
                        MessageBox.Show(this, "垂直偏移格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    this.posType = PositionType.RELATIVE;
                    this.xPosition = float.Parse(tbRelativeX.Text.Trim());
                    this.yPosition = float.Parse(tbRelativeY.Text.Trim());
                }

                // Text is taken from the box once more so the committed value matches what was
                // validated.
                this.text = tbText.Text;
                // Assigning DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Empty: the button's designer DialogResult.Cancel closes the dialog. Fields already
        /// changed live, such as text, position, font and colour, keep those edits, so callers must
        /// check the result before reading the properties.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
        }

        private void tbText_TextChanged(object sender, EventArgs e)
        {
            this.text = this.tbText.Text;
            OnTextInfoChanged();
        }

        /// <summary>
        /// Text that does not parse, such as "" or "abc", falls back to 9 points. A zero or
        /// negative size makes the Font constructor throw, so textFont is left unchanged. The new
        /// Font keeps cbFontName's name and the previous style.
        /// </summary>
        private void tbFontSize_TextChanged(object sender, EventArgs e)
        {
            try
            {
                float fontSize = 0F;
                if (float.TryParse(this.tbFontSize.Text.Trim(), out fontSize))
                {
                    Font tmpFont = new Font(this.cbFontName.Text, fontSize,
                        this.textFont.Style);
                    this.lbFontView.Font = tmpFont;
                    this.textFont = tmpFont;
                }
                else
                {
                    fontSize = 9F;
                    Font tmpFont = new Font(this.cbFontName.Text, fontSize,
                        this.textFont.Style);
                    this.lbFontView.Font = tmpFont;
                    this.textFont = tmpFont;
                }
                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On OK, setting the combo index and the size text each fire handlers that rebuild
        /// textFont with the old style. The final assignment of fd.Font is therefore what keeps the
        /// style chosen in the dialog.
        /// </summary>
        private void btFont_Click(object sender, EventArgs e)
        {
            try
            {
                FontDialog fd = new FontDialog();
                // Opens the dialog on the current font, if one is set.
                if (textFont != null)
                {
                    fd.Font = textFont;
                }
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    cbFontName.SelectedIndex = cbFontName.Items.IndexOf(fd.Font.Name);
                    this.tbFontSize.Text = fd.Font.Size.ToString();
                    lbFontView.Font = fd.Font;
                    textFont = fd.Font;

                    OnTextInfoChanged();
                }
                fd.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On OK, the chosen colour is applied to the swatch background, the sample label's text
        /// and the field, then the preview is redrawn.
        /// </summary>
        private void btFontColor_Click(object sender, EventArgs e)
        {
            try
            {
                ColorDialog cd = new ColorDialog();
                cd.Color = this.textColor;
                if (cd.ShowDialog(this) == DialogResult.OK)
                {
                    this.lbFontColor.BackColor = cd.Color;
                    this.lbFontView.ForeColor = cd.Color;
                    this.textColor = cd.Color;

                    OnTextInfoChanged();
                }
                cd.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enables only the group of the chosen mode and reloads x and y from its boxes; unparsable
        /// text becomes 0. Example: switching to relative with tbRelativeX "15" and tbRelativeY
        /// "abc" gives (15, 0).
        /// </summary>
        private void cbPositionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                float f = 0F;
                switch (this.cbPositionType.SelectedIndex)
                {
                    case 0:
                        this.gbAbsolute.Enabled = true;
                        this.gbRelative.Enabled = false;
                        this.posType = PositionType.ABSOLUTE;
                        if (!float.TryParse(this.tbX.Text.Trim(), out f))
                        {
                            this.xPosition = 0;
                        }
                        else
                        {
                            this.xPosition = f;
                        }

                        if (!float.TryParse(this.tbY.Text.Trim(), out f))
                        {
                            this.yPosition = 0;
                        }
                        else
                        {
                            this.yPosition = f;
                        }

                        OnTextInfoChanged();
                        break;
                    case 1:
                        this.gbAbsolute.Enabled = false;
                        this.gbRelative.Enabled = true;
                        this.posType = PositionType.RELATIVE;
                        if (!float.TryParse(this.tbRelativeX.Text.Trim(), out f))
                        {
                            this.xPosition = 0;
                        }
                        else
                        {
                            this.xPosition = f;
                        }

                        if (!float.TryParse(this.tbRelativeY.Text.Trim(), out f))
                        {
                            this.yPosition = 0;
                        }
                        else
                        {
                            this.yPosition = f;
                        }

                        OnTextInfoChanged();
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes xPosition whatever the current mode, though the box is editable only while
        /// gbAbsolute is enabled.
        /// </summary>
        private void tbX_TextChanged(object sender, EventArgs e)
        {
            try
            {
                float f = 0F;
                if (!float.TryParse(this.tbX.Text.Trim(), out f))
                {
                    this.xPosition = 0;
                }
                else
                {
                    this.xPosition = f;
                }
                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        private void tbY_TextChanged(object sender, EventArgs e)
        {
            try
            {
                float f = 0F;
                if (!float.TryParse(this.tbY.Text.Trim(), out f))
                {
                    this.yPosition = 0;
                }
                else
                {
                    this.yPosition = f;
                }
                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each of the nine anchor handlers follows this pattern: highlight its own button with
        /// ActiveCaption, make the other eight transparent, show the anchor name, store it and
        /// redraw. Adding an anchor means updating all nine handlers.
        /// </summary>
        private void btTopLeft_Click(object sender, EventArgs e)
        {
            try
            {
                this.btTopLeft.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                this.btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.lbNinePosition.Text = "左上";
                this.relativePos = NinePosition.TOP_LEFT;
              
                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Selects TOP_MIDDLE; Load also calls it with null arguments to restore that anchor.
        /// </summary>
        private void btTopCenter_Click(object sender, EventArgs e)
        {
            try
            {
                this.btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopCenter.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                this.btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.lbNinePosition.Text = "上面居中";
                this.relativePos = NinePosition.TOP_MIDDLE;

                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        private void btTopRight_Click(object sender, EventArgs e)
        {
            try
            {
                this.btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopRight.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                this.btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.lbNinePosition.Text = "右上";
                this.relativePos = NinePosition.TOP_RIGHT;

                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        private void btCenterLeft_Click(object sender, EventArgs e)
        {
            try
            {
                this.btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                this.btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.lbNinePosition.Text = "中间左边";
                this.relativePos = NinePosition.MIDDLE_LEFT;

                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// CENTER is the field's default, matching the designer text of lbNinePosition.
        /// </summary>
        private void btCenter_Click(object sender, EventArgs e)
        {
            try
            {
                this.btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenter.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                this.btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.lbNinePosition.Text = "居中";
                this.relativePos = NinePosition.CENTER;

                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        private void btCenterRight_Click(object sender, EventArgs e)
        {
            try
            {
                this.btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterRight.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                this.btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.lbNinePosition.Text = "中间右边";
                this.relativePos = NinePosition.MIDDLE_RIGHT;

                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        private void btBottomLeft_Click(object sender, EventArgs e)
        {
            try
            {
                this.btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                this.btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.lbNinePosition.Text = "左下";
                this.relativePos = NinePosition.BOTTOM_LEFT;

                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        private void btBottomCenter_Click(object sender, EventArgs e)
        {
            try
            {
                this.btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                this.btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.lbNinePosition.Text = "下面中间";
                this.relativePos = NinePosition.BOTTOM_MIDDLE;

                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Selects BOTTOM_RIGHT using the same highlight pattern as the other anchors.
        /// </summary>
        private void btBottomRight_Click(object sender, EventArgs e)
        {
            try
            {
                this.btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                this.btBottomRight.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                this.lbNinePosition.Text = "右下";
                this.relativePos = NinePosition.BOTTOM_RIGHT;

                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The offset is applied directly; unparsable or empty text gives 0, so "-" typed on the
        /// way to "-5" briefly previews 0.
        /// </summary>
        private void tbRelativeX_TextChanged(object sender, EventArgs e)
        {
            try
            {
                float f = 0F;
                if (!float.TryParse(this.tbRelativeX.Text.Trim(), out f))
                {
                    this.xPosition = 0;
                }
                else
                {
                    this.xPosition = f;
                }
                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        private void tbRelativeY_TextChanged(object sender, EventArgs e)
        {
            try
            {
                float f = 0F;
                if (!float.TryParse(this.tbRelativeY.Text.Trim(), out f))
                {
                    this.yPosition = 0;
                }
                else
                {
                    this.yPosition = f;
                }
                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces only the family and keeps textFont's size and style. A null textFont throws
        /// here and is swallowed.
        /// </summary>
        private void cbFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Font tmpFont = new Font(this.cbFontName.Text, this.textFont.Size,
                        this.textFont.Style);
                this.lbFontView.Font = tmpFont;
                this.textFont = tmpFont;

                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Double-clicking the colour swatch opens the same colour dialog as the button.
        /// </summary>
        private void lbFontColor_DoubleClick(object sender, EventArgs e)
        {
            this.btFontColor_Click(sender, e);
        }

        /// <summary>
        /// The suffix panel's enabled state follows the checkbox, and the redraw picks up the new
        /// IsAddSuffix value.
        /// </summary>
        private void chkBoxAddSuffix_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkBoxAddSuffix.Checked)
                {
                    this.panelAutoSuffix.Enabled = true;
                }
                else
                {
                    this.panelAutoSuffix.Enabled = false;
                }
                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// FirstNum, BitNum and AutoTail are read live from their controls, so these handlers only
        /// need to redraw.
        /// </summary>
        private void nFirstNum_ValueChanged(object sender, EventArgs e)
        {
            OnTextInfoChanged();
        }

        private void nBitNum_ValueChanged(object sender, EventArgs e)
        {
            OnTextInfoChanged();
        }

        private void cbTail_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnTextInfoChanged();
        }

        private void chkBoxAddFileName_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disabling the panel keeps its values. btOK checks the random range only while this box
        /// is checked.
        /// </summary>
        private void chkBoxAddTime_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                panelAddTime.Enabled = chkBoxAddTime.Checked;

                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        private void dtInitialTime_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                OnTextInfoChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Normalises the box when focus leaves: unparsable text becomes "0", and valid text is
        /// rewritten through ToString, for example " 2.50 " becomes "2.5". No redraw is raised, so
        /// the preview uses the value at its next refresh.
        /// </summary>
        private void tbTsSecond_Leave(object sender, EventArgs e)
        {
            try
            {
                double d = 0;
                if (!double.TryParse(this.tbTsSecond.Text.Trim(), out d))
                {
                    this.TsSecond = 0;
                }
                else
                {
                    this.TsSecond = d;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// After parsing, it compares the box's value with RandomEnd parsed from the other box.
        /// Example with the timestamp on: begin "8" and end "5" shows the message and resets begin
        /// to "0". If tbRadEnd does not parse, the exception is swallowed and the typed text stays.
        /// </summary>
        private void tbRadBegin_Leave(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                if (!int.TryParse(this.tbRadBegin.Text.Trim(), out i))
                {
                    this.RandomBegin = 0;
                }
                else
                {
                    if (IsAddTime && this.RandomBegin > this.RandomEnd)
                    {
                        MessageBox.Show(this, "随机范围开始值不能大于结束值", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.RandomBegin = 0;
                        return;
                    }
                    else
                    {
                        this.RandomBegin = i;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirrors tbRadBegin_Leave for the end box. Example with the timestamp on: end "3" while
        /// begin is "6" shows the message and resets end to "0".
        /// </summary>
        private void tbRadEnd_Leave(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                if (!int.TryParse(this.tbRadEnd.Text.Trim(), out i))
                {
                    this.RandomEnd = 0;
                }
                else
                {
                    if (IsAddTime && this.RandomBegin > this.RandomEnd)
                    {
                        MessageBox.Show(this, "随机范围开始值不能大于结束值", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.RandomEnd = 0;
                        return;
                    }
                    else
                    {
                        this.RandomEnd = i;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
