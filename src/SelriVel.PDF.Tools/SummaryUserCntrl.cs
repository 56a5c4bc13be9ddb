/*
 * Shows the chosen watermark settings and a grid with one row per input file, and runs the batch
 * that writes the watermarked copies. The five buttons only raise parameterless events, so the
 * host decides what Previous, Preview, Print, Generate and Cancel do. StartGenerating walks the
 * InfoClass import list by index and writes each result into the grid row with the same index. The
 * grid must therefore already hold at least one row per file, in list order, before the run
 * starts. The layout coordinates and the log file are shared statics read from FrmBaterNumber.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PrinoVex.Gadgets;
using PrinoVex.Migration.PDFWatermark;

namespace SelriVel.PDF.Tools
{
    /// <summary>
    /// Wizard step 4: the chosen settings and one row per file, and the run that writes the
    /// watermarked copies.
    /// </summary>
    public class SummaryUserCntrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each button handler below invokes its event only when a handler is attached, so a click
        /// with no subscriber does nothing.
        /// </summary>
        public delegate void PrevBtnClick();
        public delegate void PreviewButtonClick();
        public delegate void PrintClick();
        public delegate void GenerateButtonClick();
        public delegate void OnCancelBtnClick();
        public event PrevBtnClick PreviousBtnClick;
        public event PreviewButtonClick OnPreviewClick;
        public event PrintClick OnPrintClick;
        public event GenerateButtonClick OnGenerateClick;
        public event OnCancelBtnClick OnCancelButtonClick;

        /// <summary>
        /// Labels ending in an underscore carry fixed captions; the paired label without it gets no
        /// text here and is public so the host can fill in the value.
        /// </summary>
        private System.Windows.Forms.Label lblSelectedOption_;
        public System.Windows.Forms.Label lblSelectedOption;
        public System.Windows.Forms.Label lblText_;
        public System.Windows.Forms.Label lblText;
        public System.Windows.Forms.Label lblTextWatermarkPriview;
        public System.Windows.Forms.Label lblFontSize_;
        public System.Windows.Forms.Label lblFontSize;
        /// <summary>
        /// Contains both the font-colour caption and its value, so changing this panel's visibility
        /// shows or hides the pair together.
        /// </summary>
        public System.Windows.Forms.Panel pnlFontColor;
        public System.Windows.Forms.Label lblFontColor_;
        public System.Windows.Forms.Label lblFontColor;
        /// <summary>
        /// The image caption and the zoomed image panel both start hidden.
        /// </summary>
        public System.Windows.Forms.Label lblImage_;
        public System.Windows.Forms.Panel pnlImage;
        public System.Windows.Forms.Label lblColorTransparancy_;
        public System.Windows.Forms.Label lblColorTransparancy;
        private System.Windows.Forms.Label lblPDFFileCount_;
        public System.Windows.Forms.Label lblPDFFileCount;
        private System.Windows.Forms.Label lblBatesPosition_;
        public System.Windows.Forms.Label lblBatesPosition;
        /// <summary>
        /// Read-only and without a new-row line; its columns are name, path and status, and
        /// StartGenerating writes to index 2, the status column.
        /// </summary>
        public System.Windows.Forms.DataGridView SummaryDataGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFilePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnPrint;
        public System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Button btnCancel;

        public SummaryUserCntrl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblSelectedOption_ = new System.Windows.Forms.Label();
            this.lblSelectedOption = new System.Windows.Forms.Label();
            this.lblText_ = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.lblTextWatermarkPriview = new System.Windows.Forms.Label();
            this.lblFontSize_ = new System.Windows.Forms.Label();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.pnlFontColor = new System.Windows.Forms.Panel();
            this.lblFontColor_ = new System.Windows.Forms.Label();
            this.lblFontColor = new System.Windows.Forms.Label();
            this.lblImage_ = new System.Windows.Forms.Label();
            this.pnlImage = new System.Windows.Forms.Panel();
            this.lblColorTransparancy_ = new System.Windows.Forms.Label();
            this.lblColorTransparancy = new System.Windows.Forms.Label();
            this.lblPDFFileCount_ = new System.Windows.Forms.Label();
            this.lblPDFFileCount = new System.Windows.Forms.Label();
            this.lblBatesPosition_ = new System.Windows.Forms.Label();
            this.lblBatesPosition = new System.Windows.Forms.Label();
            this.SummaryDataGrid = new System.Windows.Forms.DataGridView();
            this.colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlFontColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDataGrid)).BeginInit();
            this.SuspendLayout();
            // lblSelectedOption_
            this.lblSelectedOption_.Location = new System.Drawing.Point(20, 15);
            this.lblSelectedOption_.Name = "lblSelectedOption_";
            this.lblSelectedOption_.Size = new System.Drawing.Size(150, 20);
            this.lblSelectedOption_.Text = "Watermark Type:";
            // lblSelectedOption
            this.lblSelectedOption.Location = new System.Drawing.Point(180, 15);
            this.lblSelectedOption.Name = "lblSelectedOption";
            this.lblSelectedOption.Size = new System.Drawing.Size(250, 20);
            // lblText_
            this.lblText_.Location = new System.Drawing.Point(20, 40);
            this.lblText_.Name = "lblText_";
            this.lblText_.Size = new System.Drawing.Size(150, 20);
            this.lblText_.Text = "Text:";
            // lblText
            this.lblText.Location = new System.Drawing.Point(180, 40);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(250, 20);
            // lblTextWatermarkPriview
            this.lblTextWatermarkPriview.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblTextWatermarkPriview.Location = new System.Drawing.Point(450, 15);
            this.lblTextWatermarkPriview.Name = "lblTextWatermarkPriview";
            this.lblTextWatermarkPriview.Size = new System.Drawing.Size(414, 60);
            // lblFontSize_
            this.lblFontSize_.Location = new System.Drawing.Point(20, 65);
            this.lblFontSize_.Name = "lblFontSize_";
            this.lblFontSize_.Size = new System.Drawing.Size(150, 20);
            this.lblFontSize_.Text = "Font Size:";
            // lblFontSize
            this.lblFontSize.Location = new System.Drawing.Point(180, 65);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(250, 20);
            // pnlFontColor
            this.pnlFontColor.Controls.Add(this.lblFontColor_);
            this.pnlFontColor.Controls.Add(this.lblFontColor);
            this.pnlFontColor.Location = new System.Drawing.Point(20, 90);
            this.pnlFontColor.Name = "pnlFontColor";
            this.pnlFontColor.Size = new System.Drawing.Size(410, 20);
            // lblFontColor_
            this.lblFontColor_.Location = new System.Drawing.Point(0, 0);
            this.lblFontColor_.Name = "lblFontColor_";
            this.lblFontColor_.Size = new System.Drawing.Size(150, 20);
            this.lblFontColor_.Text = "Font Colour:";
            // lblFontColor
            this.lblFontColor.Location = new System.Drawing.Point(160, 0);
            this.lblFontColor.Name = "lblFontColor";
            this.lblFontColor.Size = new System.Drawing.Size(80, 20);
            // lblImage_
            this.lblImage_.Location = new System.Drawing.Point(450, 75);
            this.lblImage_.Name = "lblImage_";
            this.lblImage_.Size = new System.Drawing.Size(60, 20);
            this.lblImage_.Text = "Image:";
            this.lblImage_.Visible = false;
            // pnlImage
            this.pnlImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlImage.Location = new System.Drawing.Point(520, 75);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(120, 120);
            this.pnlImage.Visible = false;
            // lblColorTransparancy_
            this.lblColorTransparancy_.Location = new System.Drawing.Point(20, 115);
            this.lblColorTransparancy_.Name = "lblColorTransparancy_";
            this.lblColorTransparancy_.Size = new System.Drawing.Size(150, 20);
            this.lblColorTransparancy_.Text = "Opacity:";
            // lblColorTransparancy
            this.lblColorTransparancy.Location = new System.Drawing.Point(180, 115);
            this.lblColorTransparancy.Name = "lblColorTransparancy";
            this.lblColorTransparancy.Size = new System.Drawing.Size(250, 20);
            // lblPDFFileCount_
            this.lblPDFFileCount_.Location = new System.Drawing.Point(20, 140);
            this.lblPDFFileCount_.Name = "lblPDFFileCount_";
            this.lblPDFFileCount_.Size = new System.Drawing.Size(150, 20);
            this.lblPDFFileCount_.Text = "PDF Files:";
            // lblPDFFileCount
            this.lblPDFFileCount.Location = new System.Drawing.Point(180, 140);
            this.lblPDFFileCount.Name = "lblPDFFileCount";
            this.lblPDFFileCount.Size = new System.Drawing.Size(250, 20);
            // lblBatesPosition_
            this.lblBatesPosition_.Location = new System.Drawing.Point(20, 165);
            this.lblBatesPosition_.Name = "lblBatesPosition_";
            this.lblBatesPosition_.Size = new System.Drawing.Size(150, 20);
            this.lblBatesPosition_.Text = "Position:";
            // lblBatesPosition
            this.lblBatesPosition.Location = new System.Drawing.Point(180, 165);
            this.lblBatesPosition.Name = "lblBatesPosition";
            this.lblBatesPosition.Size = new System.Drawing.Size(250, 20);
            // SummaryDataGrid
            this.SummaryDataGrid.AllowUserToAddRows = false;
            this.SummaryDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.SummaryDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFileName,
            this.colFilePath,
            this.colStatus});
            this.SummaryDataGrid.Location = new System.Drawing.Point(20, 195);
            this.SummaryDataGrid.Name = "SummaryDataGrid";
            this.SummaryDataGrid.ReadOnly = true;
            this.SummaryDataGrid.Size = new System.Drawing.Size(844, 260);
            this.SummaryDataGrid.TabIndex = 0;
            // colFileName
            this.colFileName.HeaderText = "File Name";
            this.colFileName.Name = "colFileName";
            // colFilePath
            this.colFilePath.HeaderText = "Full Path";
            this.colFilePath.Name = "colFilePath";
            // colStatus
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            // btnPrevious
            this.btnPrevious.Location = new System.Drawing.Point(424, 470);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(80, 25);
            this.btnPrevious.TabIndex = 1;
            this.btnPrevious.Text = "< Previous";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // btnPreview
            this.btnPreview.Location = new System.Drawing.Point(514, 470);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(80, 25);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // btnPrint
            this.btnPrint.Location = new System.Drawing.Point(604, 470);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(80, 25);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // btnGenerate
            this.btnGenerate.Location = new System.Drawing.Point(694, 470);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(80, 25);
            this.btnGenerate.TabIndex = 4;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(784, 470);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // SummaryUserCntrl
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblSelectedOption_);
            this.Controls.Add(this.lblSelectedOption);
            this.Controls.Add(this.lblText_);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTextWatermarkPriview);
            this.Controls.Add(this.lblFontSize_);
            this.Controls.Add(this.lblFontSize);
            this.Controls.Add(this.pnlFontColor);
            this.Controls.Add(this.lblImage_);
            this.Controls.Add(this.pnlImage);
            this.Controls.Add(this.lblColorTransparancy_);
            this.Controls.Add(this.lblColorTransparancy);
            this.Controls.Add(this.lblPDFFileCount_);
            this.Controls.Add(this.lblPDFFileCount);
            this.Controls.Add(this.lblBatesPosition_);
            this.Controls.Add(this.lblBatesPosition);
            this.Controls.Add(this.SummaryDataGrid);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.btnCancel);
            this.Name = "SummaryUserCntrl";
            this.Size = new System.Drawing.Size(884, 513);
            this.pnlFontColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDataGrid)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Writes a watermarked copy of each file, under the same name, into the export folder,
        /// and sets the file's row status from the engine's answer. While the copy is the demo,
        /// the engine's demo notice is stamped over the watermark.
        /// </summary>
        internal void StartGenerating(InfoClass p_objInfoClass)
        {
            // A single engine instance serves every file, so its corner coordinates are set once,
            // before the loop.
            watermark obj_Watermark = new watermark();
            obj_Watermark.setXY(FrmBaterNumber.PDFLayout.BottomRightX, FrmBaterNumber.PDFLayout.BottomHeight);
            // Turns the percentage into a fraction: 50 gives 0.5 and 100 gives 1.0.
            float opacity = p_objInfoClass.m_ColorOpacityPercentage / 100f;
            bool isDemo = Util.IsFullVersion() == false;
            for (int i = 0; i < p_objInfoClass.m_ArrayListImportFilePaths.Count; i++)
            {
                string sourceFile = p_objInfoClass.m_ArrayListImportFilePaths[i].ToString();
                // Keeps only the file name, so C:\in\a.pdf with an export path of D:\out gives
                // D:\out\a.pdf; inputs that share a name map to the same target.
                string targetFile = Path.Combine(p_objInfoClass.m_ExportPath, Path.GetFileName(sourceFile));
                // The demo notice needs the watermarked copy as its input, so that copy goes to a
                // temporary file first.
                string stampedFile = isDemo ? Path.GetTempFileName() : targetFile;
                // Set only from the engine's return values, so an exception leaves it false and
                // the row reads Failed.
                bool done = false;
                try
                {
                    // The flag selects the text engine call; otherwise the image call is used,
                    // with its scale-to-fit option.
                    if (p_objInfoClass.rbTextWatermark)
                        done = obj_Watermark.addWatermarkTextPDF(sourceFile, stampedFile, p_objInfoClass.m_WatermarkText, p_objInfoClass.m_FontSize, p_objInfoClass.m_Color,
                                                                 p_objInfoClass.m_WatermarkPosition, opacity, null, FrmBaterNumber.m_objLogFile);
                    else
                        done = obj_Watermark.addWatermarkImage(sourceFile, stampedFile, p_objInfoClass.m_WatermarkImage, p_objInfoClass.m_WatermarkPosition, opacity,
                                                               p_objInfoClass.m_scaleToFit, FrmBaterNumber.m_objLogFile);
                    // The demo step runs only after the watermark succeeds, and its result
                    // replaces done, so a row reads Done only when both steps succeed.
                    if (done && isDemo)
                        done = obj_Watermark.addDemoWatermark(stampedFile, targetFile, null, FrmBaterNumber.m_objLogFile);
                }
                catch (Exception ex)
                {
                    // The exception is logged and the loop carries on with the next file.
                    FrmBaterNumber.m_objLogFile.Error("Function:: SummaryUserCntrl->StartGenerating");
                    FrmBaterNumber.m_objLogFile.Error("Message: " + ex.Message);
                    FrmBaterNumber.m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
                }
                // In demo mode the temporary copy is removed whether or not the steps succeeded;
                // in the full version stampedFile is the target itself, so nothing is deleted.
                if (isDemo)
                    File.Delete(stampedFile);
                SummaryDataGrid.Rows[i].Cells[2].Value = done ? "Done" : "Failed";
                // The loop runs on the UI thread, so pumping messages here lets the grid repaint
                // each status as it changes.
                Application.DoEvents();
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (PreviousBtnClick != null)
                PreviousBtnClick();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            if (OnPreviewClick != null)
                OnPreviewClick();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (OnPrintClick != null)
                OnPrintClick();
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            if (OnGenerateClick != null)
                OnGenerateClick();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (OnCancelButtonClick != null)
                OnCancelButtonClick();
        }
    }
}
