/*
 * A dialog that edits one add-background step: the background file, its drawn size or auto size,
 * and where the source image goes, either at absolute coordinates or at an offset from one of nine
 * anchors. Load copies the fields into the controls and subscribes the preview handler. From then
 * on, each control handler updates a field and raises DestImageChanged. That handler copies all
 * the fields into one InsertBackground and redraws both picture boxes from a clone of the source
 * image. btOK checks the boxes again, writes the fields and closes the dialog. The x and y fields
 * are shared by both position modes, so posType decides what they mean.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using ComImgProc;

namespace ImageBatch.Tasks
{
    /// <summary>
    /// Dialog that edits the settings of one add-background step. The caller sets the properties,
    /// shows the form modally, and reads them back only after DialogResult.OK. The setters touch
    /// only fields; Load copies the fields into the controls, so any property set after Load has
    /// run is not shown.
    /// </summary>
    public class TAddBackground : Form
    {

        //选择的背景图片路径
        private String backImagePath = "";
        /// <summary>
        /// Holds absolute coordinates when posType is ABSOLUTE, and the offset from relativePos
        /// when it is RELATIVE. Both modes share these two fields. The TextChanged handler of any
        /// of the four position boxes writes here whichever mode is active, so the last box edited
        /// wins until the mode combo re-reads the active pair.
        /// </summary>
        private float xPosition;
        /// <summary>
        /// Written by tbY_TextChanged and tbRelativeY_TextChanged alike, and read again from the
        /// active box by the combo handler when the mode changes.
        /// </summary>
        private float yPosition;
        /// <summary>
        /// 0 means no size has been set yet. btOK rejects 0, so a size must come from a chosen file
        /// or from typing.
        /// </summary>
        private float backImageWidth=0;
        /// <summary>
        /// Set from the file's pixel height when a file is chosen, from tbDestHeight only for
        /// positive values, and from btOK after its check. Once it is nonzero, none of this class's
        /// handlers set it back to 0.
        /// </summary>
        private float backImageHeight=0;

        /// <summary>
        /// Set by the combo handler and by btOK. Load reads it to choose which pair of boxes to
        /// fill and which combo index to select.
        /// </summary>
        private PositionType posType;
        /// <summary>
        /// CENTER matches the anchor label's designer text, so an untouched dialog shows a
        /// consistent selection.
        /// </summary>
        private NinePosition relativePos = NinePosition.CENTER;
        //预览图片
        private InsertBackground preView = new InsertBackground();
        //原始图片
        private Image srcImage;

        /// <summary>
        /// The preview handler is subscribed in Load, not here, so a caller can set properties
        /// between construction and ShowDialog without building a preview.
        /// </summary>
        public TAddBackground()
        {
            // The designer sets each text box's initial "0" before attaching its TextChanged
            // handler, so no handler runs during construction.
            InitializeComponent();
          
            
        }

        #region property

        /// <summary>
        /// Returned as the path box text at OK. Setting it before Load fills that read-only box,
        /// whose TextChanged handler writes the same value back and refreshes the preview.
        /// </summary>
        public String BackImagePath
        {
            get
            {
                return backImagePath;
            }
            set
            {
                backImagePath = value;
            }
        }

        /// <summary>
        /// Means an absolute coordinate or an offset from the anchor, depending on PosType, so read
        /// the two together.
        /// </summary>
        public float XPosition
        {
            get
            {
                return xPosition;
            }
            set
            {
                xPosition = value;
            }
        }
        public float YPosition
        {
            get
            {
                return yPosition;
            }
            set
            {
                yPosition = value;
            }
        }
        /// <summary>
        /// A 0 set here reaches the width box, but the width handler ignores text that isn't
        /// positive and btOK rejects it, so the user must supply a real size.
        /// </summary>
        public float BackImageWidth
        {
            get
            {
                return backImageWidth;
            }
            set
            {
                backImageWidth = value;
            }
        }
        public float BackImageHeight
        {
            get
            {
                return backImageHeight;
            }
            set
            {
                backImageHeight = value;
            }
        }
        /// <summary>
        /// Load maps this to the combo index. A value other than ABSOLUTE or RELATIVE leaves the
        /// combo unselected, and btOK then validates and returns it as relative.
        /// </summary>
        public PositionType PosType
        {
            get
            {
                return posType;
            }
            set
            {
                posType = value;
            }
        }
        /// <summary>
        /// Load highlights this anchor in both modes. btOK doesn't touch it, so it comes back as
        /// Load or the last anchor click left it.
        /// </summary>
        public NinePosition RelativePos
        {
            get
            {
                return relativePos;
            }
            set
            {
                relativePos = value;
            }
        }
        /// <summary>
        /// Stored only in the checkbox, not in a field. Setting it to a different value raises
        /// chkAutoSize_CheckedChanged, which enables or disables the size panel. If that happens
        /// before Load, the preview refresh has no subscriber and does nothing.
        /// </summary>
        public Boolean IsAutoSizeBack
        {
            get
            {
                return this.chkAutoSize.Checked;
            }
            set
            {
                // Because the checkbox holds the state, the preview reads its auto-size flag
                // through this getter on every refresh.
                this.chkAutoSize.Checked = value;
            }
        }
        #endregion


        #region DestImageChanged事件
        /// <summary>
        /// Raised by Load and by every edit handler. The subscriber added in this class is the
        /// preview handler, attached once in Load and never removed.
        /// </summary>
        public event EventHandler DestImageChanged;
        /// <summary>
        /// Raises nothing until Load has subscribed the preview handler.
        /// </summary>
        protected virtual void OnDestImageChanged()
        {
            
            // Without this check, the calls made before Load, such as from the IsAutoSizeBack
            // setter, would throw on the null delegate.
            if (DestImageChanged != null)
            {
                DestImageChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Rebuilds the preview from the current fields on every change. The one preView instance
        /// is reused, so every setting is copied into it each time, and the background file is
        /// loaded from disk again on each call.
        /// </summary>
        protected void TAddBackground_DestImageChanged(object sender, EventArgs e)
        {

            try
            {
                preView.BackImagePath = backImagePath;
                preView.XPosition = xPosition;
                preView.YPosition = yPosition;
                preView.BackImageWidth = backImageWidth;
                preView.BackImageHeight = backImageHeight;
                preView.PosType = posType;
                preView.RelativePos = relativePos;
                // The images of the previous refresh are released as they are replaced.
                Image oldBackImage = preView.BackImage;
                Image oldPreview = pbPreview.Image;
                // If loading fails here, the assignment never happens, so preView.BackImage still
                // holds the previous background when the catch runs.
                preView.BackImage = ImageProcess.FromFile(backImagePath);
                // Read from the checkbox, so the preview uses the current flag even though no
                // field stores it.
                preView.IsAutoSizeBack = this.IsAutoSizeBack;
                // Works on a copy, so srcImage keeps its content for every later refresh whatever
                // AddBackground does with its argument. srcImage may be MainForm.CurrentImage.
                Image tempImage = (Image)srcImage.Clone();
                // The new preview is shown before the old one is disposed, so the picture box
                // never holds a disposed image.
                pbPreview.Image = preView.AddBackground(tempImage);
                // This box shows the same object as preView.BackImage. That is why the old
                // background is disposed only on the next refresh, after both references have been
                // replaced.
                picBackImage.Image = preView.BackImage;
                if (oldBackImage != null)
                {
                    oldBackImage.Dispose();
                }
                if (oldPreview != null)
                {
                    oldPreview.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a background file that can't be loaded, shows a message
                // box, blanks the background box and puts the sample image back in the preview.
                // Since this runs on each edit, every failing change shows a message again.
                MessageBox.Show("预览失败！" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cleared rather than disposed, because preView.BackImage may still refer to the
                // image this box showed.
                picBackImage.Image = null;
                // The sample resource is shown even when srcImage came from the main form, so
                // after a failure the preview shows the sample, not the user's picture.
                pbPreview.Image = Properties.Resources.lena;
            }
        }
        #endregion
        #region Form UI Method

        /// <summary>
        /// Pushes the fields set by the caller into the controls, then forces one preview refresh.
        /// Any exception here is swallowed, so the dialog still opens with whatever controls were
        /// filled before the failure.
        /// </summary>
        private void TAddBackground_Load(object sender, EventArgs e)
        {
            try
            {
                #region 绑定DestImageChanged事件
                // Subscribes before any control is filled. The text, combo and anchor assignments
                // below each raise OnDestImageChanged, and without a subscriber those refreshes
                // would do nothing, leaving the preview as the designer's sample image.
                this.DestImageChanged += TAddBackground_DestImageChanged;
                #endregion
               // Without a current image in the main form, the preview uses the built-in sample
               // image.
               srcImage = MainForm.CurrentImage == null ? Properties.Resources.lena : MainForm.CurrentImage;
                
                //初始化界面

                switch (posType)
                {
                    // Setting tbX/tbY raises their TextChanged handlers, which re-parse the same
                    // text into xPosition/yPosition. Setting SelectedIndex from -1 to 0 then
                    // enables only the absolute group. The anchor is still highlighted so that
                    // switching to relative mode later shows the stored anchor.
                    case PositionType.ABSOLUTE:
                        // ToString and the later TryParse both use the current culture, so a value
                        // such as 12.5 survives the round trip through the box.
                        tbX.Text = xPosition.ToString();
                        tbY.Text = yPosition.ToString();
                        cbPositionType.SelectedIndex = 0;
                        switch (relativePos)
                        {
                            case NinePosition.TOP_LEFT:
                                // Each anchor handler also writes relativePos back to the same
                                // value and raises a refresh, so Load raises several previews
                                // before its final one.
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
                            // An anchor outside the nine leaves every button at its designer
                            // colour and the label at its designer text, while relativePos keeps
                            // the unknown value.
                            default:
                                break;
                        }
                        break;
                    // The anchor is applied before the offset boxes are filled, and SelectedIndex
                    // is set last. The combo handler then re-reads tbRelativeX/tbRelativeY and
                    // leaves posType at RELATIVE. If posType is neither value, the combo stays at
                    // index -1 and neither group is enabled or disabled here.
                    case PositionType.RELATIVE:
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
                            default:
                                break;
                        }
                        // Each assignment is parsed again into xPosition/yPosition by the relative
                        // box handlers. The absolute boxes keep their designer "0".
                        tbRelativeX.Text = xPosition.ToString();
                        tbRelativeY.Text = yPosition.ToString();
                        cbPositionType.SelectedIndex = 1;
                        break;
                    default:
                        break;
                }
                // Raises tbChooseImagePath_TextChanged when the text actually changes, which
                // writes the same path back into backImagePath and refreshes.
                this.tbChooseImagePath.Text = this.backImagePath;
                // The width and height boxes are filled after the path. The refreshes the path
                // raises already see the caller's size, because the preview reads the fields, not
                // these boxes.
                this.tbDestWidth.Text = backImageWidth.ToString();
                this.tbDestHeight.Text = backImageHeight.ToString();
                // A closing refresh for the case where no earlier assignment raised one, for
                // example when every control already showed the value being set.
                OnDestImageChanged();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Runs on the OK button and on Enter, since it is the AcceptButton. The button has no
        /// DialogResult of its own, so the dialog closes only when the last line is reached. Every
        /// failed check returns with the dialog still open. Fields are written as each check
        /// passes, so a later failure can leave width or height already updated.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {

            //检验数据格式
            try
            {
                // The box is read-only, so it can be non-blank only after Load filled it or a file
                // was chosen. Whether the file loads isn't tested here.
                if (tbChooseImagePath.Text.Trim() == "")
                {
                    MessageBox.Show(this, "选择图片不能为空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Width and height are required to be positive even when auto size is checked, so
                // the boxes must still hold valid numbers for OK to succeed. floatCheckRes is
                // reused for every check that follows.
                float floatCheckRes;
                // Example: "0" parses but fails the greater-than-0 test, and "abc" fails to parse.
                // Both return before any field has been written.
                if (!float.TryParse(tbDestWidth.Text.Trim(), out floatCheckRes))
                {
                    MessageBox.Show(this, "绘制宽度格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (floatCheckRes <= 0)
                {
                    MessageBox.Show(this, "绘制宽度必须大于0", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    this.backImageWidth = floatCheckRes;
                }
                if (!float.TryParse(tbDestHeight.Text.Trim(), out floatCheckRes))
                {
                    MessageBox.Show(this, "绘制高度格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (floatCheckRes <= 0)
                {
                    MessageBox.Show(this, "绘制高度必须大于0", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    this.backImageHeight = floatCheckRes;
                }
                // Any index other than 0, including -1, takes the relative branch.
                if (cbPositionType.SelectedIndex == 0)
                {
                    // Blank and badly formed text are tested separately only to show different
                    // messages. TryParse alone would reject blank text too.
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

                    if (!float.TryParse(tbX.Text.Trim(), out floatCheckRes))
                    {
                        MessageBox.Show(this, "水平坐标格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (!float.TryParse(tbY.Text.Trim(), out floatCheckRes))
                    {
                        MessageBox.Show(this, "垂直坐标格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The mode is taken from the combo here, so the returned posType matches the
                    // pair of boxes that was just validated.
                    posType = PositionType.ABSOLUTE;
                    // Parse runs on the same trimmed text that TryParse just accepted, so it won't
                    // throw. Both use the current culture's number format.
                    xPosition = float.Parse(tbX.Text.Trim());
                    yPosition = float.Parse(tbY.Text.Trim());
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

                    if (!float.TryParse(tbRelativeX.Text.Trim(), out floatCheckRes))
                    {
                        MessageBox.Show(this, "水平偏移格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (!float.TryParse(tbRelativeY.Text.Trim(), out floatCheckRes))
                    {
                        MessageBox.Show(this, "垂直偏移格式错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Same order as the absolute branch. relativePos isn't read here, because it
                    // already holds the last anchor chosen.
                    posType = PositionType.RELATIVE;
                    xPosition = float.Parse(tbRelativeX.Text.Trim());
                    yPosition = float.Parse(tbRelativeY.Text.Trim());
                }
                // Copied untrimmed, although the empty check above trimmed it.
                backImagePath = tbChooseImagePath.Text;
                // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Nothing runs here because the button's designer DialogResult of Cancel closes the
        /// dialog. No field is rolled back, so values changed by edit handlers stay changed, and on
        /// Cancel the caller has to ignore the properties.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The path box is read-only, so this fires only when code sets the text, in Load and after
        /// a file is chosen.
        /// </summary>
        private void tbChooseImagePath_TextChanged(object sender, EventArgs e)
        {
            // Any text, including an empty path, goes straight into the field. Only btOK rejects a
            // blank path.
            backImagePath = tbChooseImagePath.Text;
            OnDestImageChanged();
        }

        private void btChooseImage_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Filter = Constants.FileFilters;
                openFile.FilterIndex = Constants.DefaultFilterIndex;

                // Cancelling the file dialog changes no field and raises no refresh.
                if (openFile.ShowDialog(this) == DialogResult.OK)
                {
                    //设置类型
                    Image tempImg = ImageProcess.FromFile(openFile.FileName);

                    // Width and height start at the file's own pixel size. They are written before
                    // the path box, so the refresh raised by the path change already uses the new
                    // file's size. Example: a 1920×1080 file fills the boxes with 1920 and 1080.
                    this.backImageWidth = tempImg.Width;
                    this.backImageHeight = tempImg.Height;
                    
                    // The image was opened only to read its size. The preview loads the file again
                    // on its own.
                    tempImg.Dispose();
                    // These assignments raise the size box handlers, which store the same values
                    // and refresh. The path field still holds the old file at this point, so those
                    // refreshes draw the old background at the new size.
                    tbDestWidth.Text = this.backImageWidth.ToString();
                    tbDestHeight.Text = this.backImageHeight.ToString();
                    // Its TextChanged handler copies the file name into backImagePath, and that
                    // refresh is the first to load the new file.
                    tbChooseImagePath.Text = openFile.FileName;

                    // One more refresh after the path refresh, drawn with the same settings.
                    OnDestImageChanged();
                }
                openFile.Dispose();
            }
            catch (Exception)
            {
                // A file that can't be loaded as a picture leaves the boxes as they were.
                MessageBox.Show(this, "选择背景图片失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Re-reads x and y from the box pair of the newly chosen mode. This keeps
        /// xPosition/yPosition matching posType after the other pair's boxes may have overwritten
        /// them. Text that won't parse becomes 0 here, as in the per-box handlers. Index 0 and 1
        /// must stay in the same order as the combo's items, and Load and btOK rely on that order
        /// too.
        /// </summary>
        private void cbPositionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                float tempChecker;
                switch (cbPositionType.SelectedIndex)
                {
                    case 0:
                        // Only the active group is enabled, so the other pair of boxes can't be
                        // typed into while this mode is chosen.
                        gbRelative.Enabled = false;
                        gbAbsolute.Enabled = true;
                        this.posType = PositionType.ABSOLUTE;
                        // Example: tbX holding "15" sets xPosition to 15, while "" or "x" sets it
                        // to 0.
                        if (!float.TryParse(tbX.Text.Trim(), out tempChecker))
                        {
                            xPosition = 0;
                        }
                        else
                        {
                            xPosition = tempChecker;
                        }
                        if (!float.TryParse(tbY.Text.Trim(), out tempChecker))
                        {
                            yPosition = 0;
                        }
                        else
                        {
                            yPosition = tempChecker;
                        }
                        OnDestImageChanged();
                        break;
                    case 1:
                        gbRelative.Enabled = true;
                        gbAbsolute.Enabled = false;
                        this.posType = PositionType.RELATIVE;
                        if (!float.TryParse(tbRelativeX.Text.Trim(), out tempChecker))
                        {
                            xPosition = 0;
                        }
                        else
                        {
                            xPosition = tempChecker;
                        }
                        if (!float.TryParse(tbRelativeY.Text.Trim(), out tempChecker))
                        {
                            yPosition = 0;
                        }
                        else
                        {
                            yPosition = tempChecker;
                        }
                        OnDestImageChanged();
                        break;
                    // Index -1, with nothing selected, changes neither the groups nor the fields.
                    default:
                        break;
                }

            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Text that won't parse, including an empty box, previews as 0. OK rejects the same text
        /// instead of treating it as 0.
        /// </summary>
        private void tbX_TextChanged(object sender, EventArgs e)
        {
            try
            {
                float floatCheckRes;
                if (!float.TryParse(tbX.Text.Trim(), out floatCheckRes))
                {
                    xPosition = 0;
                }
                else
                {
                    xPosition = floatCheckRes;
                }
                // Refreshes on every keystroke, so partial text such as "-" previews at 0 until
                // the next digit arrives.
                OnDestImageChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same steps as tbX_TextChanged, applied to tbY and yPosition.
        /// </summary>
        private void tbY_TextChanged(object sender, EventArgs e)
        {

            try
            {
                float floatCheckRes;
                if (!float.TryParse(tbY.Text.Trim(), out floatCheckRes))
                {
                    yPosition = 0;
                }
                else
                {
                    yPosition = floatCheckRes;
                }
                OnDestImageChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Highlights this anchor and clears the other eight, so only one anchor is shown as
        /// selected. It then stores the anchor and refreshes. Load calls it with null sender and
        /// args, and neither is read. The other eight anchor handlers follow the same pattern.
        /// </summary>
        private void btTopLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // ActiveCaption marks the chosen anchor. Transparent puts the others back to the
                // BackColor the designer gave them.
                btTopLeft.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                lbNinePosition.Text = "左上";
                // While gbRelative is disabled the button can't be clicked, so in absolute mode
                // only Load's direct call reaches this line.
                relativePos = NinePosition.TOP_LEFT;
                OnDestImageChanged();
            }
            catch (Exception)
            {
            }
        }

        private void btTopCenter_Click(object sender, EventArgs e)
        {
            try
            {
                btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopCenter.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                lbNinePosition.Text = "上面居中";
                // TOP_MIDDLE goes with btTopCenter. The enum names and button names differ, so
                // Load's switch is where the pairs are matched.
                relativePos = NinePosition.TOP_MIDDLE;
                OnDestImageChanged();
            }
            catch (Exception)
            {
            }
        }

        private void btTopRight_Click(object sender, EventArgs e)
        {
            try
            {
                btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopRight.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                lbNinePosition.Text = "右上";
                relativePos = NinePosition.TOP_RIGHT;
                OnDestImageChanged();
            }
            catch (Exception)
            { }
        }

        private void btCenterLeft_Click(object sender, EventArgs e)
        {
            try
            {
                btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                lbNinePosition.Text = "中间左边";
                // MIDDLE_LEFT goes with btCenterLeft. This pairing must match the case that calls
                // this handler in Load.
                relativePos = NinePosition.MIDDLE_LEFT;
                OnDestImageChanged();
            }
            catch (Exception)
            { }
        }

        private void btCenter_Click(object sender, EventArgs e)
        {
            try
            {
                btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenter.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                lbNinePosition.Text = "居中";
                // CENTER is also the field's initial value, so a caller that never sets
                // RelativePos gets CENTER back from OK.
                relativePos = NinePosition.CENTER;
                OnDestImageChanged();
            }
            catch (Exception)
            { }
        }

        private void btCenterRight_Click(object sender, EventArgs e)
        {
            try
            {
                btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterRight.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                lbNinePosition.Text = "中间右边";
                // MIDDLE_RIGHT goes with btCenterRight, as in Load's switch.
                relativePos = NinePosition.MIDDLE_RIGHT;
                OnDestImageChanged();
            }
            catch (Exception)
            { }
        }

        private void btBottomLeft_Click(object sender, EventArgs e)
        {
            try
            {
                btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                lbNinePosition.Text = "左下";
                relativePos = NinePosition.BOTTOM_LEFT;
                OnDestImageChanged();
            }
            catch (Exception)
            { }
        }

        private void btBottomCenter_Click(object sender, EventArgs e)
        {
            try
            {
                btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                btBottomRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                lbNinePosition.Text = "下面中间";
                // BOTTOM_MIDDLE goes with btBottomCenter, as in Load's switch.
                relativePos = NinePosition.BOTTOM_MIDDLE;
                OnDestImageChanged();
            }
            catch (Exception)
            { }
        }

        private void btBottomRight_Click(object sender, EventArgs e)
        {
            try
            {
                btTopLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btTopRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btCenterRight.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomLeft.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomCenter.BackColor = Color.FromKnownColor(KnownColor.Transparent);
                btBottomRight.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
                lbNinePosition.Text = "右下";
                // BOTTOM_RIGHT, the last of the nine anchors Load's switch can restore.
                relativePos = NinePosition.BOTTOM_RIGHT;
                OnDestImageChanged();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Writes the same xPosition field as tbX_TextChanged, not a separate offset field.
        /// </summary>
        private void tbRelativeX_TextChanged(object sender, EventArgs e)
        {
            try
            {
                float floatCheckRes;
                // Example: "-20" stores -20. Negative offsets are accepted here and by btOK, which
                // only checks that the text parses.
                if (!float.TryParse(tbRelativeX.Text.Trim(), out floatCheckRes))
                {
                    xPosition = 0;
                }
                else
                {
                    xPosition = floatCheckRes;
                }
                OnDestImageChanged();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same steps as tbRelativeX_TextChanged, applied to tbRelativeY and yPosition.
        /// </summary>
        private void tbRelativeY_TextChanged(object sender, EventArgs e)
        {
            try
            {
                float floatCheckRes;
                if (!float.TryParse(tbRelativeY.Text.Trim(), out floatCheckRes))
                {
                    yPosition = 0;
                }
                else
                {
                    yPosition = floatCheckRes;
                }
                OnDestImageChanged();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Text that doesn't parse, or a value of 0 or less, leaves backImageWidth at its last
        /// accepted value and skips the refresh. This differs from the position boxes, which fall
        /// back to 0.
        /// </summary>
        private void tbDestWidth_TextChanged(object sender, EventArgs e)
        {
            float floatCheckRes;
            // Example: typing "1280" into a cleared box passes through "", which is ignored, then
            // 1, 12, 128 and 1280, each stored and previewed in turn.
            if (float.TryParse(tbDestWidth.Text.Trim(), out floatCheckRes))
            {
                if (floatCheckRes > 0)
                {
                    this.backImageWidth = floatCheckRes;
                    OnDestImageChanged();
                }
            }
        }


        /// <summary>
        /// Same rule as the width box: only a positive parsed value is stored and refreshed.
        /// </summary>
        private void tbDestHeight_TextChanged(object sender, EventArgs e)
        {
            float floatCheckRes;
            if (float.TryParse(tbDestHeight.Text.Trim(), out floatCheckRes))
            {
                // Zero and negative values are dropped, in line with btOK's rule that the height
                // must be greater than 0.
                if (floatCheckRes > 0)
                {
                    this.backImageHeight = floatCheckRes;
                    OnDestImageChanged();
                }
            }
        }

        /// <summary>
        /// The size panel is disabled while auto size is on, so the drawn width and height can't be
        /// edited then. Assigning IsAutoSizeBack the value it already has doesn't raise this event
        /// again.
        /// </summary>
        private void chkAutoSize_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkAutoSize.Checked)
                {
                    this.IsAutoSizeBack = true;
                    // Disabling the panel leaves the width and height fields and boxes as they
                    // were, ready for when auto size is turned off again.
                    this.panelBackSize.Enabled = false;
                }
                else
                {
                    this.IsAutoSizeBack = false;
                    this.panelBackSize.Enabled = true;
                }
                // The preview picks up the new flag through IsAutoSizeBack, which reads the
                // checkbox.
                OnDestImageChanged();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only base.Dispose
        /// does any work, including disposing the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is btOK and CancelButton is btCancel, so Enter runs btOK_Click and Escape
        /// closes with Cancel. The path box is read-only, the combo is a drop-down list holding the
        /// two modes in index order, and TAddBackground_Load is attached to the form's Load event.
        /// </summary>
        private void InitializeComponent()
        {
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbDestWidth = new System.Windows.Forms.TextBox();
            this.tbDestHeight = new System.Windows.Forms.TextBox();
            this.btChooseImage = new System.Windows.Forms.Button();
            this.tbChooseImagePath = new System.Windows.Forms.TextBox();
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
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.picBackImage = new System.Windows.Forms.PictureBox();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.chkAutoSize = new System.Windows.Forms.CheckBox();
            this.panelBackSize = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbRelative.SuspendLayout();
            this.gbAbsolute.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBackImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.panelBackSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(507, 585);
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
            this.btOK.Location = new System.Drawing.Point(426, 585);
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
            this.groupBox1.Controls.Add(this.panelBackSize);
            this.groupBox1.Controls.Add(this.chkAutoSize);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btChooseImage);
            this.groupBox1.Controls.Add(this.tbChooseImagePath);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(570, 114);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择背景图片";
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.DarkRed;
            this.label7.Location = new System.Drawing.Point(17, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(212, 42);
            this.label7.TabIndex = 16;
            this.label7.Text = "提示：绘制宽度和绘制高度决定背景图片的缩放大小，最终图片大小与背景一致，单位为像素";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(158, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 14;
            this.label5.Text = "绘制高度：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "绘制宽度：";
            // 
            // tbDestWidth
            // 
            this.tbDestWidth.Font = new System.Drawing.Font("宋体", 9F);
            this.tbDestWidth.Location = new System.Drawing.Point(84, 4);
            this.tbDestWidth.Name = "tbDestWidth";
            this.tbDestWidth.Size = new System.Drawing.Size(45, 21);
            this.tbDestWidth.TabIndex = 13;
            this.tbDestWidth.Text = "0";
            this.tbDestWidth.TextChanged += new System.EventHandler(this.tbDestWidth_TextChanged);
            // 
            // tbDestHeight
            // 
            this.tbDestHeight.Font = new System.Drawing.Font("宋体", 9F);
            this.tbDestHeight.Location = new System.Drawing.Point(233, 4);
            this.tbDestHeight.Name = "tbDestHeight";
            this.tbDestHeight.Size = new System.Drawing.Size(45, 21);
            this.tbDestHeight.TabIndex = 15;
            this.tbDestHeight.Text = "0";
            this.tbDestHeight.TextChanged += new System.EventHandler(this.tbDestHeight_TextChanged);
            // 
            // btChooseImage
            // 
            this.btChooseImage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btChooseImage.Location = new System.Drawing.Point(523, 19);
            this.btChooseImage.Name = "btChooseImage";
            this.btChooseImage.Size = new System.Drawing.Size(35, 25);
            this.btChooseImage.TabIndex = 3;
            this.btChooseImage.Text = "...";
            this.btChooseImage.UseVisualStyleBackColor = true;
            this.btChooseImage.Click += new System.EventHandler(this.btChooseImage_Click);
            // 
            // tbChooseImagePath
            // 
            this.tbChooseImagePath.Font = new System.Drawing.Font("宋体", 9F);
            this.tbChooseImagePath.Location = new System.Drawing.Point(64, 21);
            this.tbChooseImagePath.Name = "tbChooseImagePath";
            this.tbChooseImagePath.ReadOnly = true;
            this.tbChooseImagePath.Size = new System.Drawing.Size(450, 21);
            this.tbChooseImagePath.TabIndex = 1;
            this.tbChooseImagePath.TextChanged += new System.EventHandler(this.tbChooseImagePath_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "位置：";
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
            this.groupBox2.Location = new System.Drawing.Point(12, 132);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(570, 183);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "原始图片位置";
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
            this.label14.Text = "提示：水平坐标或偏移方向为从左至右，垂直坐标或偏移方向为从上至下，单位为像素";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.picBackImage);
            this.groupBox3.Controls.Add(this.pbPreview);
            this.groupBox3.Location = new System.Drawing.Point(12, 321);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(570, 256);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "预览示意图";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(287, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "添加背景后：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "待添加背景：";
            // 
            // picBackImage
            // 
            this.picBackImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBackImage.Location = new System.Drawing.Point(17, 44);
            this.picBackImage.Name = "picBackImage";
            this.picBackImage.Size = new System.Drawing.Size(200, 200);
            this.picBackImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBackImage.TabIndex = 1;
            this.picBackImage.TabStop = false;
            // 
            // pbPreview
            // 
            this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPreview.Image = global::ImageBatch.Properties.Resources.lena;
            this.pbPreview.Location = new System.Drawing.Point(287, 44);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(200, 200);
            this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPreview.TabIndex = 0;
            this.pbPreview.TabStop = false;
            // 
            // chkAutoSize
            // 
            this.chkAutoSize.AutoSize = true;
            this.chkAutoSize.Location = new System.Drawing.Point(251, 89);
            this.chkAutoSize.Name = "chkAutoSize";
            this.chkAutoSize.Size = new System.Drawing.Size(312, 16);
            this.chkAutoSize.TabIndex = 17;
            this.chkAutoSize.Text = "自动生成背景大小(根据原图生成正方形大小的背景图)";
            this.chkAutoSize.UseVisualStyleBackColor = true;
            this.chkAutoSize.CheckedChanged += new System.EventHandler(this.chkAutoSize_CheckedChanged);
            // 
            // panelBackSize
            // 
            this.panelBackSize.Controls.Add(this.tbDestHeight);
            this.panelBackSize.Controls.Add(this.tbDestWidth);
            this.panelBackSize.Controls.Add(this.label6);
            this.panelBackSize.Controls.Add(this.label5);
            this.panelBackSize.Location = new System.Drawing.Point(238, 50);
            this.panelBackSize.Name = "panelBackSize";
            this.panelBackSize.Size = new System.Drawing.Size(299, 29);
            this.panelBackSize.TabIndex = 18;
            // 
            // TAddBackground
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(594, 612);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TAddBackground";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加背景图片";
            this.Load += new System.EventHandler(this.TAddBackground_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbRelative.ResumeLayout(false);
            this.gbRelative.PerformLayout();
            this.gbAbsolute.ResumeLayout(false);
            this.gbAbsolute.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBackImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.panelBackSize.ResumeLayout(false);
            this.panelBackSize.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Carries DialogResult.Cancel from the designer, which is what closes the dialog on Cancel
        /// or Escape.
        /// </summary>
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// DropDownList style, so only the two listed items can be chosen, and SelectedIndex stays
        /// -1 until Load or the user picks one.
        /// </summary>
        private System.Windows.Forms.ComboBox cbPositionType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Read-only, so only Load and btChooseImage_Click change its text, and each change reaches
        /// tbChooseImagePath_TextChanged.
        /// </summary>
        private System.Windows.Forms.TextBox tbChooseImagePath;
        private System.Windows.Forms.Button btChooseImage;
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
        /// <summary>
        /// Starts with the sample resource from the designer. The preview handler replaces what it
        /// shows and disposes the replaced image.
        /// </summary>
        private System.Windows.Forms.PictureBox pbPreview;
        /// <summary>
        /// Enabled together with disabling gbAbsolute by the combo handler, and the other way
        /// round, so only one position group is editable at a time.
        /// </summary>
        private System.Windows.Forms.GroupBox gbRelative;
        private System.Windows.Forms.GroupBox gbAbsolute;
        /// <summary>
        /// Shows the same image object as preView.BackImage, so the two are replaced together and
        /// the old one is disposed only afterwards.
        /// </summary>
        private System.Windows.Forms.PictureBox picBackImage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbDestWidth;
        private System.Windows.Forms.TextBox tbDestHeight;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Holds the auto-size state itself, read through IsAutoSizeBack. No field mirrors it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAutoSize;
        /// <summary>
        /// Contains tbDestWidth and tbDestHeight with their labels, so disabling it disables both
        /// size boxes at once.
        /// </summary>
        private System.Windows.Forms.Panel panelBackSize;

        #endregion
    }
}
