/*
 * Collects the image watermark settings: an image path, one of nine placements, an opacity
 * percentage, a scale-to-fit flag and an output folder. The hosting form reads the public fields
 * directly and subscribes to the three events that the Previous, Next and Cancel buttons raise.
 * This control moves to no other step and checks none of the input itself.
 */
using System;
using System.Windows.Forms;

namespace SelriVel.PDF.Tools
{
    /// <summary>
    /// Wizard step 3 for an image watermark: the image, its placement, opacity and scaling, and
    /// the folder the watermarked copies go to.
    /// </summary>
    public class ImageOptionsUserControl : System.Windows.Forms.UserControl
    {
        public delegate void btnNextClick();
        public delegate void PrevBtnClick();
        public delegate void CancelButtonClick();
        public event btnNextClick btn_NextClick;
        public event PrevBtnClick PreviousBtnClick;
        public event CancelButtonClick OnCancelButtonClick;

        /// <summary>
        /// Mirrors numericUpDownOpacity. It starts at 50 because the spinner's first Value of 50 is
        /// set before its ValueChanged handler is attached, so the handler never sees that value.
        /// </summary>
        public int m_ColorOpacityPercentage = 50;
        private System.Windows.Forms.Label lblImage;
        public System.Windows.Forms.TextBox txtImagePath;
        private System.Windows.Forms.Button btnBrowseImage;
        private System.Windows.Forms.Label lblPlacement;
        /// <summary>
        /// No item is selected at start, so SelectedIndex stays -1 until the user picks one. As a
        /// DropDownList it accepts only the nine listed entries.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbPlacement;
        private System.Windows.Forms.Label lblOpacity;
        private System.Windows.Forms.NumericUpDown numericUpDownOpacity;
        public System.Windows.Forms.CheckBox chkBoxScaleImage;
        private System.Windows.Forms.Label lblDestination;
        public System.Windows.Forms.TextBox txtDestinationPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;

        public ImageOptionsUserControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblImage = new System.Windows.Forms.Label();
            this.txtImagePath = new System.Windows.Forms.TextBox();
            this.btnBrowseImage = new System.Windows.Forms.Button();
            this.lblPlacement = new System.Windows.Forms.Label();
            this.cmbPlacement = new System.Windows.Forms.ComboBox();
            this.lblOpacity = new System.Windows.Forms.Label();
            this.numericUpDownOpacity = new System.Windows.Forms.NumericUpDown();
            this.chkBoxScaleImage = new System.Windows.Forms.CheckBox();
            this.lblDestination = new System.Windows.Forms.Label();
            this.txtDestinationPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpacity)).BeginInit();
            this.SuspendLayout();
            // lblImage
            this.lblImage.Location = new System.Drawing.Point(20, 23);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(150, 20);
            this.lblImage.Text = "Watermark Image:";
            // txtImagePath
            this.txtImagePath.Location = new System.Drawing.Point(180, 20);
            this.txtImagePath.Name = "txtImagePath";
            this.txtImagePath.Size = new System.Drawing.Size(400, 20);
            this.txtImagePath.TabIndex = 0;
            // btnBrowseImage
            this.btnBrowseImage.Location = new System.Drawing.Point(590, 18);
            this.btnBrowseImage.Name = "btnBrowseImage";
            this.btnBrowseImage.Size = new System.Drawing.Size(80, 25);
            this.btnBrowseImage.TabIndex = 1;
            this.btnBrowseImage.Text = "Browse...";
            this.btnBrowseImage.Click += new System.EventHandler(this.btnBrowseImage_Click);
            // lblPlacement
            this.lblPlacement.Location = new System.Drawing.Point(20, 63);
            this.lblPlacement.Name = "lblPlacement";
            this.lblPlacement.Size = new System.Drawing.Size(150, 20);
            this.lblPlacement.Text = "Placement:";
            // cmbPlacement
            this.cmbPlacement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlacement.Items.AddRange(new object[] {
            "Top Left",
            "Top Middle",
            "Top Right",
            "Middle Left",
            "Center",
            "Middle Right",
            "Bottom Left",
            "Bottom Middle",
            "Bottom Right"});
            this.cmbPlacement.Location = new System.Drawing.Point(180, 60);
            this.cmbPlacement.Name = "cmbPlacement";
            this.cmbPlacement.Size = new System.Drawing.Size(250, 21);
            this.cmbPlacement.TabIndex = 2;
            // lblOpacity
            this.lblOpacity.Location = new System.Drawing.Point(20, 103);
            this.lblOpacity.Name = "lblOpacity";
            this.lblOpacity.Size = new System.Drawing.Size(150, 20);
            this.lblOpacity.Text = "Opacity (%):";
            // numericUpDownOpacity
            this.numericUpDownOpacity.Location = new System.Drawing.Point(180, 100);
            this.numericUpDownOpacity.Name = "numericUpDownOpacity";
            this.numericUpDownOpacity.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownOpacity.TabIndex = 3;
            this.numericUpDownOpacity.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericUpDownOpacity.ValueChanged += new System.EventHandler(this.numericUpDownOpacity_ValueChanged);
            // chkBoxScaleImage
            this.chkBoxScaleImage.Location = new System.Drawing.Point(180, 140);
            this.chkBoxScaleImage.Name = "chkBoxScaleImage";
            this.chkBoxScaleImage.Size = new System.Drawing.Size(300, 20);
            this.chkBoxScaleImage.TabIndex = 4;
            this.chkBoxScaleImage.Text = "Scale image to fit";
            // lblDestination
            this.lblDestination.Location = new System.Drawing.Point(20, 183);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(150, 20);
            this.lblDestination.Text = "Destination Folder:";
            // txtDestinationPath
            this.txtDestinationPath.Location = new System.Drawing.Point(180, 180);
            this.txtDestinationPath.Name = "txtDestinationPath";
            this.txtDestinationPath.Size = new System.Drawing.Size(400, 20);
            this.txtDestinationPath.TabIndex = 5;
            // btnBrowse
            this.btnBrowse.Location = new System.Drawing.Point(590, 178);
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
            // ImageOptionsUserControl
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblImage);
            this.Controls.Add(this.txtImagePath);
            this.Controls.Add(this.btnBrowseImage);
            this.Controls.Add(this.lblPlacement);
            this.Controls.Add(this.cmbPlacement);
            this.Controls.Add(this.lblOpacity);
            this.Controls.Add(this.numericUpDownOpacity);
            this.Controls.Add(this.chkBoxScaleImage);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.txtDestinationPath);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Name = "ImageOptionsUserControl";
            this.Size = new System.Drawing.Size(884, 513);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpacity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnBrowseImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.Filter = "Images (*.png;*.jpg;*.jpeg;*.gif;*.bmp)|*.png;*.jpg;*.jpeg;*.gif;*.bmp";
            // Only an OK result replaces the path. With CheckFileExists set, the dialog itself
            // refuses a name that does not exist.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtImagePath.Text = ofd.FileName;
            }
        }

        private void numericUpDownOpacity_ValueChanged(object sender, EventArgs e)
        {
            // The spinner keeps its default 0 to 100 range and no decimal places, so the result is
            // a whole percentage; for example, 75 gives 75.
            m_ColorOpacityPercentage = Convert.ToInt32(numericUpDownOpacity.Value);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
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
