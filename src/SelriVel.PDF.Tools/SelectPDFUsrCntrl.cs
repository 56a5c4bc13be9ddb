/*
 * Builds the list of PDF files for the wizard. Add File(s) appends each chosen path to m_ArrayList
 * and to a one-column read-only grid, then re-enables Remove All and Next. The other buttons only
 * raise events: the hosting form moves between steps, clears the list, and reads
 * chkRemoveEncryption and m_ArrayList directly.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SelriVel.PDF.Tools
{
    /// <summary>
    /// Wizard step 2: the PDF files to watermark, kept in m_ArrayList and shown one a row.
    /// </summary>
    public class SelectPDFUsrCntrl : System.Windows.Forms.UserControl
    {
        public delegate void SelectPDFNextClick();
        public delegate void PreviousClick();
        public delegate void CancelButtonClick();
        public delegate void RemoveAllBtnClick();
        public event SelectPDFNextClick SelectPDFNxt;
        public event PreviousClick PreviousClickEvent;
        public event CancelButtonClick OnCancelButtonClick;
        public event RemoveAllBtnClick btnAllRemoveClick;

        /// <summary>
        /// Kept in step with the grid: each path is appended to both in the same order, so entry i
        /// matches row i.
        /// </summary>
        public ArrayList m_ArrayList = new ArrayList();
        public System.Windows.Forms.Button btnAddFile;
        private System.Windows.Forms.Button btnRemoveAll;
        public System.Windows.Forms.DataGridView dataGridViewPDFFiles;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFilePath;
        public System.Windows.Forms.CheckBox chkRemoveEncryption;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;

        public SelectPDFUsrCntrl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btnAddFile = new System.Windows.Forms.Button();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.dataGridViewPDFFiles = new System.Windows.Forms.DataGridView();
            this.colFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkRemoveEncryption = new System.Windows.Forms.CheckBox();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPDFFiles)).BeginInit();
            this.SuspendLayout();
            // btnAddFile
            this.btnAddFile.Location = new System.Drawing.Point(20, 20);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(100, 25);
            this.btnAddFile.TabIndex = 0;
            this.btnAddFile.Text = "Add File(s)";
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // btnRemoveAll
            this.btnRemoveAll.Location = new System.Drawing.Point(130, 20);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(100, 25);
            this.btnRemoveAll.TabIndex = 1;
            this.btnRemoveAll.Text = "Remove All";
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // dataGridViewPDFFiles
            this.dataGridViewPDFFiles.AllowUserToAddRows = false;
            this.dataGridViewPDFFiles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewPDFFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colFilePath});
            this.dataGridViewPDFFiles.Location = new System.Drawing.Point(20, 55);
            this.dataGridViewPDFFiles.Name = "dataGridViewPDFFiles";
            this.dataGridViewPDFFiles.ReadOnly = true;
            this.dataGridViewPDFFiles.Size = new System.Drawing.Size(844, 370);
            this.dataGridViewPDFFiles.TabIndex = 2;
            // colFilePath
            this.colFilePath.HeaderText = "PDF File";
            this.colFilePath.Name = "colFilePath";
            // chkRemoveEncryption
            this.chkRemoveEncryption.Location = new System.Drawing.Point(20, 435);
            this.chkRemoveEncryption.Name = "chkRemoveEncryption";
            this.chkRemoveEncryption.Size = new System.Drawing.Size(300, 20);
            this.chkRemoveEncryption.TabIndex = 3;
            this.chkRemoveEncryption.Text = "Remove encryption";
            // btnPrevious
            this.btnPrevious.Location = new System.Drawing.Point(604, 470);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(80, 25);
            this.btnPrevious.TabIndex = 4;
            this.btnPrevious.Text = "< Previous";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // btnNext
            this.btnNext.Location = new System.Drawing.Point(694, 470);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 25);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = "Next >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(784, 470);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // SelectPDFUsrCntrl
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnAddFile);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.dataGridViewPDFFiles);
            this.Controls.Add(this.chkRemoveEncryption);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Name = "SelectPDFUsrCntrl";
            this.Size = new System.Drawing.Size(884, 513);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPDFFiles)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Turns off what needs a file in the list; adding a file turns it on again.
        /// </summary>
        public void DisableControls()
        {
            btnRemoveAll.Enabled = false;
            btnNext.Enabled = false;
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.Multiselect = true;
            ofd.Filter = "PDF files (*.pdf)|*.pdf";
            // Any result other than Cancel goes on to read FileNames.
            if (ofd.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            // There is no duplicate check, so picking a file already listed adds a second entry
            // and a second row.
            foreach (string fileName in ofd.FileNames)
            {
                m_ArrayList.Add(fileName);
                dataGridViewPDFFiles.Rows.Add(fileName);
            }
            btnRemoveAll.Enabled = true;
            btnNext.Enabled = true;
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            // Nothing is cleared here. m_ArrayList, the grid rows and the button states are all
            // left to the subscriber.
            if (btnAllRemoveClick != null)
                btnAllRemoveClick();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (PreviousClickEvent != null)
                PreviousClickEvent();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (SelectPDFNxt != null)
                SelectPDFNxt();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (OnCancelButtonClick != null)
                OnCancelButtonClick();
        }
    }
}
