/*
 * The first wizard step: two radio buttons pick a text or an image watermark. Next and Cancel
 * raise events for the hosting form, which reads rbTextWatermark and rbImageWatermark itself.
 */
using System;
using System.Windows.Forms;

namespace SelriVel.PDF.Tools
{
    /// <summary>
    /// Wizard step 1: the kind of watermark, text or image.
    /// </summary>
    public class OptionUserControl : System.Windows.Forms.UserControl
    {
        public delegate void OnNextClick();
        public delegate void OnCancelClick();
        public event OnNextClick NextClick;
        public event OnCancelClick OnCancelBtnClick;

        private System.Windows.Forms.GroupBox grpOption;
        /// <summary>
        /// It is checked from the start and shares grpOption with rbImageWatermark, so one of the
        /// two is selected at the outset and the group keeps them exclusive.
        /// </summary>
        public System.Windows.Forms.RadioButton rbTextWatermark;
        public System.Windows.Forms.RadioButton rbImageWatermark;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;

        public OptionUserControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.grpOption = new System.Windows.Forms.GroupBox();
            this.rbTextWatermark = new System.Windows.Forms.RadioButton();
            this.rbImageWatermark = new System.Windows.Forms.RadioButton();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpOption.SuspendLayout();
            this.SuspendLayout();
            // grpOption
            this.grpOption.Controls.Add(this.rbTextWatermark);
            this.grpOption.Controls.Add(this.rbImageWatermark);
            this.grpOption.Location = new System.Drawing.Point(40, 30);
            this.grpOption.Name = "grpOption";
            this.grpOption.Size = new System.Drawing.Size(400, 100);
            this.grpOption.Text = "Select Watermark Type";
            // rbTextWatermark
            this.rbTextWatermark.Checked = true;
            this.rbTextWatermark.Location = new System.Drawing.Point(20, 30);
            this.rbTextWatermark.Name = "rbTextWatermark";
            this.rbTextWatermark.Size = new System.Drawing.Size(200, 20);
            this.rbTextWatermark.TabIndex = 0;
            this.rbTextWatermark.TabStop = true;
            this.rbTextWatermark.Text = "Text Watermark";
            // rbImageWatermark
            this.rbImageWatermark.Location = new System.Drawing.Point(20, 60);
            this.rbImageWatermark.Name = "rbImageWatermark";
            this.rbImageWatermark.Size = new System.Drawing.Size(200, 20);
            this.rbImageWatermark.TabIndex = 1;
            this.rbImageWatermark.Text = "Image Watermark";
            // btnNext
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(694, 470);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 25);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // btnCancel
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(784, 470);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // OptionUserControl
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpOption);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Name = "OptionUserControl";
            this.Size = new System.Drawing.Size(884, 513);
            this.grpOption.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (NextClick != null)
                NextClick();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (OnCancelBtnClick != null)
                OnCancelBtnClick();
        }
    }
}
