/*
 * Edits the two margins held in FrmBaterNumber.PDFLayout. The constructor loads them into
 * spinners, and OK copies them back, then rewrites the matching appSettings entries in the
 * executable's .config file. Cancel closes without touching either.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace SelriVel.PDF.Tools
{
    /// <summary>
    /// Options > Layout: the two margins, in points, that the engine keeps between the watermark
    /// and the page edges. OK keeps them for this run and writes them into appSettings for the next
    /// start.
    /// </summary>
    public class LayoutFrm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblBottomRightX;
        private System.Windows.Forms.Label lblBottomHeight;
        private System.Windows.Forms.NumericUpDown numBottomRightX;
        private System.Windows.Forms.NumericUpDown numBottomHeight;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public LayoutFrm()
        {
            InitializeComponent();
            // Setting Value throws if a stored margin lies outside the spinners' 0 to 1000 range.
            numBottomRightX.Value = FrmBaterNumber.PDFLayout.BottomRightX;
            numBottomHeight.Value = FrmBaterNumber.PDFLayout.BottomHeight;
        }

        private void InitializeComponent()
        {
            this.lblBottomRightX = new System.Windows.Forms.Label();
            this.lblBottomHeight = new System.Windows.Forms.Label();
            this.numBottomRightX = new System.Windows.Forms.NumericUpDown();
            this.numBottomHeight = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numBottomRightX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBottomHeight)).BeginInit();
            this.SuspendLayout();
            // lblBottomRightX
            this.lblBottomRightX.Location = new System.Drawing.Point(12, 16);
            this.lblBottomRightX.Name = "lblBottomRightX";
            this.lblBottomRightX.Size = new System.Drawing.Size(200, 20);
            this.lblBottomRightX.Text = "Margin from left or right edge:";
            // numBottomRightX
            this.numBottomRightX.Location = new System.Drawing.Point(218, 14);
            this.numBottomRightX.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numBottomRightX.Name = "numBottomRightX";
            this.numBottomRightX.Size = new System.Drawing.Size(70, 20);
            this.numBottomRightX.TabIndex = 0;
            // lblBottomHeight
            this.lblBottomHeight.Location = new System.Drawing.Point(12, 46);
            this.lblBottomHeight.Name = "lblBottomHeight";
            this.lblBottomHeight.Size = new System.Drawing.Size(200, 20);
            this.lblBottomHeight.Text = "Margin from top or bottom edge:";
            // numBottomHeight
            this.numBottomHeight.Location = new System.Drawing.Point(218, 44);
            this.numBottomHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numBottomHeight.Name = "numBottomHeight";
            this.numBottomHeight.Size = new System.Drawing.Size(70, 20);
            this.numBottomHeight.TabIndex = 1;
            // btnOK
            this.btnOK.Location = new System.Drawing.Point(132, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // btnCancel
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(213, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // LayoutFrm
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 115);
            this.Controls.Add(this.lblBottomRightX);
            this.Controls.Add(this.numBottomRightX);
            this.Controls.Add(this.lblBottomHeight);
            this.Controls.Add(this.numBottomHeight);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayoutFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Layout";
            ((System.ComponentModel.ISupportInitialize)(this.numBottomRightX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBottomHeight)).EndInit();
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The shared layout changes first, so the new margins apply to this run even if
                // the file update below fails.
                FrmBaterNumber.PDFLayout.BottomRightX = Convert.ToInt32(numBottomRightX.Value);
                FrmBaterNumber.PDFLayout.BottomHeight = Convert.ToInt32(numBottomHeight.Value);
                // Written into the program's own .config, which appSettings reads at the next start.
                string configPath = Assembly.GetExecutingAssembly().Location + ".config";
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, Load fetches no external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(configPath);
                ((XmlElement)xmlDoc.SelectSingleNode(@"configuration/appSettings/add[@key='BottomRightX']")).SetAttribute("value", FrmBaterNumber.PDFLayout.BottomRightX.ToString());
                ((XmlElement)xmlDoc.SelectSingleNode(@"configuration/appSettings/add[@key='BottomHeight']")).SetAttribute("value", FrmBaterNumber.PDFLayout.BottomHeight.ToString());
                // This line is reached only when both add elements exist. If either is missing,
                // the null cast makes SetAttribute throw, the file stays as it was and the catch
                // only logs.
                xmlDoc.Save(configPath);
            }
            catch (Exception ex)
            {
                FrmBaterNumber.m_objLogFile.Error("Function:: LayoutFrm->btnOK_Click");
                FrmBaterNumber.m_objLogFile.Error("Message: " + ex.Message);
                FrmBaterNumber.m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
            // The form closes whether or not saving succeeded; errors go to the log and are not
            // shown to the user.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
