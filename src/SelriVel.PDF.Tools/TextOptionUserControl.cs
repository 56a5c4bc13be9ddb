/*
 * Collects the settings for a text watermark: the text, a font size from 1 to 200 starting at 36,
 * a colour picked through a dialog and shown as a label's background, an opacity percentage, a
 * position from a fixed list and a destination folder. Most values stay in public controls for the
 * host to read. The opacity is copied into m_ColorOpacityPercentage and the position into
 * obj_InfoClass each time they change. Previous, Next and Cancel only raise events, each only when
 * a handler is attached.
 */
using System;
using System.Windows.Forms;

namespace SelriVel.PDF.Tools
{
    /// <summary>
    /// Wizard step 3 for a text watermark: the text, its font size, colour, opacity and position,
    /// and the folder the watermarked copies go to.
    /// </summary>
    public class TextOptionUserControl : System.Windows.Forms.UserControl
    {
        public delegate void btnNextClick();
        public delegate void PrevBtnClick();
        public delegate void CancelButtonClick();
        public event btnNextClick btn_NextClick;
        public event PrevBtnClick PreviousBtnClick;
        public event CancelButtonClick OnCancelButtonClick;

        internal InfoClass obj_InfoClass = new InfoClass();
        /// <summary>
        /// Starts at 50, matching the opacity box, and changes only through its ValueChanged
        /// handler; the handler is attached after the box's initial value is set, so that setup
        /// does not fire it.
        /// </summary>
        public int m_ColorOpacityPercentage = 50;
        private System.Windows.Forms.Label lblText;
        public System.Windows.Forms.TextBox txtToWatermark;
        private System.Windows.Forms.Label lblFontSize;
        public System.Windows.Forms.NumericUpDown numericUpDownFontSize;
        private System.Windows.Forms.Button btnColour;
        public System.Windows.Forms.Label lblColour;
        private System.Windows.Forms.Label lblOpacity;
        /// <summary>
        /// No range is set, so the control keeps its default range of 0 to 100 with no decimal
        /// places.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownOpacity;
        private System.Windows.Forms.Label lblPosition;
        /// <summary>
        /// Nothing is selected at first, so this control never sets the position in obj_InfoClass
        /// until the user picks an item.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbPosition;
        private System.Windows.Forms.Label lblDestination;
        public System.Windows.Forms.TextBox txtDestinationPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;

        public TextOptionUserControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.txtToWatermark = new System.Windows.Forms.TextBox();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.numericUpDownFontSize = new System.Windows.Forms.NumericUpDown();
            this.btnColour = new System.Windows.Forms.Button();
            this.lblColour = new System.Windows.Forms.Label();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.numericUpDownOpacity = new System.Windows.Forms.NumericUpDown();
            this.lblPosition = new System.Windows.Forms.Label();
            this.cmbPosition = new System.Windows.Forms.ComboBox();
            this.lblDestination = new System.Windows.Forms.Label();
            this.txtDestinationPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpacity)).BeginInit();
            this.SuspendLayout();
            // lblText
            this.lblText.Location = new System.Drawing.Point(20, 23);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(150, 20);
            this.lblText.Text = "Watermark Text:";
            // txtToWatermark
            this.txtToWatermark.Location = new System.Drawing.Point(180, 20);
            this.txtToWatermark.Name = "txtToWatermark";
            this.txtToWatermark.Size = new System.Drawing.Size(400, 20);
            this.txtToWatermark.TabIndex = 0;
            // lblFontSize
            this.lblFontSize.Location = new System.Drawing.Point(20, 63);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(150, 20);
            this.lblFontSize.Text = "Font Size:";
            // numericUpDownFontSize
            this.numericUpDownFontSize.Location = new System.Drawing.Point(180, 60);
            this.numericUpDownFontSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numericUpDownFontSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownFontSize.Name = "numericUpDownFontSize";
            this.numericUpDownFontSize.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownFontSize.TabIndex = 1;
            this.numericUpDownFontSize.Value = new decimal(new int[] { 36, 0, 0, 0 });
            // btnColour
            this.btnColour.Location = new System.Drawing.Point(20, 98);
            this.btnColour.Name = "btnColour";
            this.btnColour.Size = new System.Drawing.Size(150, 25);
            this.btnColour.TabIndex = 2;
            this.btnColour.Text = "Font Colour...";
            this.btnColour.Click += new System.EventHandler(this.btnColour_Click);
            // lblColour
            this.lblColour.BackColor = System.Drawing.Color.Red;
            this.lblColour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColour.Location = new System.Drawing.Point(180, 100);
            this.lblColour.Name = "lblColour";
            this.lblColour.Size = new System.Drawing.Size(80, 20);
            // lblOpacity
            this.lblOpacity.Location = new System.Drawing.Point(20, 143);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(150, 20);
            this.lblOpacity.Text = "Opacity (%):";
            // numericUpDownOpacity
            this.numericUpDownOpacity.Location = new System.Drawing.Point(180, 140);
            this.numericUpDownOpacity.Name = "numericUpDownOpacity";
            this.numericUpDownOpacity.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownOpacity.TabIndex = 3;
            this.numericUpDownOpacity.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericUpDownOpacity.ValueChanged += new System.EventHandler(this.numericUpDownOpacity_ValueChanged);
            // lblPosition
            this.lblPosition.Location = new System.Drawing.Point(20, 183);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(150, 20);
            this.lblPosition.Text = "Position:";
            // cmbPosition
            this.cmbPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPosition.Items.AddRange(new object[] {
            "Top Horizontal",
            "Bottom Horizontal",
            "Middle Horizontal",
            "Right Vertical",
            "Left Vertical",
            "Top Left to Bottom Right",
            "Bottom Left to Top Right"});
            this.cmbPosition.Location = new System.Drawing.Point(180, 180);
            this.cmbPosition.Name = "cmbPosition";
            this.cmbPosition.Size = new System.Drawing.Size(250, 21);
            this.cmbPosition.TabIndex = 4;
            this.cmbPosition.SelectedIndexChanged += new System.EventHandler(this.cmbPosition_SelectedIndexChanged);
            // lblDestination
            this.lblDestination.Location = new System.Drawing.Point(20, 223);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(150, 20);
            this.lblDestination.Text = "Destination Folder:";
            // txtDestinationPath
            this.txtDestinationPath.Location = new System.Drawing.Point(180, 220);
            this.txtDestinationPath.Name = "txtDestinationPath";
            this.txtDestinationPath.Size = new System.Drawing.Size(400, 20);
            this.txtDestinationPath.TabIndex = 5;
            // btnBrowse
            this.btnBrowse.Location = new System.Drawing.Point(590, 218);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 25);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // btnPrevious
            this.btnPrevious.Location = new System.Drawing.Point(604, 470);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(80, 25);
            this.btnPrevious.TabIndex = 7;
            this.btnPrevious.Text = "< Previous";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // btnNext
            this.btnNext.Location = new System.Drawing.Point(694, 470);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 25);
            this.btnNext.TabIndex = 8;
            this.btnNext.Text = "Next >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(784, 470);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // TextOptionUserControl
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.txtToWatermark);
            this.Controls.Add(this.lblFontSize);
            this.Controls.Add(this.numericUpDownFontSize);
            this.Controls.Add(this.btnColour);
            this.Controls.Add(this.lblColour);
            this.Controls.Add(this.lblOpacity);
            this.Controls.Add(this.numericUpDownOpacity);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.cmbPosition);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.txtDestinationPath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Name = "TextOptionUserControl";
            this.Size = new System.Drawing.Size(884, 513);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpacity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnColour_Click(object sender, EventArgs e)
        {
            ColorDialog dlgColour = new ColorDialog();
            // The dialog opens on the current colour, and cancelling leaves the label unchanged.
            dlgColour.Color = lblColour.BackColor;
            if (dlgColour.ShowDialog() == DialogResult.OK)
            {
                lblColour.BackColor = dlgColour.Color;
            }
        }

        private void numericUpDownOpacity_ValueChanged(object sender, EventArgs e)
        {
            // The value is a whole number because the box shows no decimal places, so the
            // conversion keeps it exactly, for example 75 stays 75.
            m_ColorOpacityPercentage = Convert.ToInt32(numericUpDownOpacity.Value);
        }

        private void cmbPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            obj_InfoClass.m_WatermarkPosition = cmbPosition.Text;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // The path changes only on OK; cancelling the dialog keeps whatever is already
                // typed.
                txtDestinationPath.Text = fbd.SelectedPath;
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (PreviousBtnClick != null)
                PreviousBtnClick();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (btn_NextClick != null)
                btn_NextClick();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (OnCancelButtonClick != null)
                OnCancelButtonClick();
        }
    }
}
