/*
 * Welcome page with two bold link labels, each placed beside a plain label. The host sets all four
 * texts through the string properties, which read and write the controls' Text directly without
 * storing anything else. Clicking a link raises its event with this control as sender and a new
 * LinkEventArgs, and only when a handler is attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoVex.UIFramework
{
    /// <summary>
    /// Carries no data; a handler tells the two links apart only by which event it is subscribed
    /// to.
    /// </summary>
    public class LinkEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The welcome page: two links, each with a line of text beside it. The first link raises
    /// SendProductLinkEvent, the second SendHelpLinkEvent.
    /// </summary>
    public class WelCome : UserControl
    {
        public delegate void SendEventHandler(object sender, LinkEventArgs e);
        public event SendEventHandler SendProductLinkEvent;
        public event SendEventHandler SendHelpLinkEvent;

        private LinkLabel lnkFirst;
        private Label lblFirst;
        private LinkLabel lnkSecond;
        private Label lblSecond;

        public WelCome()
        {
            InitializeComponent();
        }

        public string FirstLink
        {
            get { return lnkFirst.Text; }
            set { lnkFirst.Text = value; }
        }

        public string FirstLinkText
        {
            get { return lblFirst.Text; }
            set { lblFirst.Text = value; }
        }

        public string SecondLink
        {
            get { return lnkSecond.Text; }
            set { lnkSecond.Text = value; }
        }

        public string SecondLinkText
        {
            get { return lblSecond.Text; }
            set { lblSecond.Text = value; }
        }

        private void InitializeComponent()
        {
            this.lnkFirst = new System.Windows.Forms.LinkLabel();
            this.lblFirst = new System.Windows.Forms.Label();
            this.lnkSecond = new System.Windows.Forms.LinkLabel();
            this.lblSecond = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // lnkFirst
            this.lnkFirst.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lnkFirst.Location = new System.Drawing.Point(60, 60);
            this.lnkFirst.Name = "lnkFirst";
            this.lnkFirst.Size = new System.Drawing.Size(200, 20);
            this.lnkFirst.TabIndex = 0;
            this.lnkFirst.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFirst_LinkClicked);
            // lblFirst
            this.lblFirst.Location = new System.Drawing.Point(270, 62);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.Size = new System.Drawing.Size(500, 20);
            // lnkSecond
            this.lnkSecond.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold);
            this.lnkSecond.Location = new System.Drawing.Point(60, 100);
            this.lnkSecond.Name = "lnkSecond";
            this.lnkSecond.Size = new System.Drawing.Size(200, 20);
            this.lnkSecond.TabIndex = 1;
            this.lnkSecond.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSecond_LinkClicked);
            // lblSecond
            this.lblSecond.Location = new System.Drawing.Point(270, 102);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(500, 20);
            // WelCome
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lnkFirst);
            this.Controls.Add(this.lblFirst);
            this.Controls.Add(this.lnkSecond);
            this.Controls.Add(this.lblSecond);
            this.Name = "WelCome";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fires for a click anywhere in the first link label, because no individual link inside it
        /// is inspected.
        /// </summary>
        private void lnkFirst_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SendProductLinkEvent != null)
                SendProductLinkEvent(this, new LinkEventArgs());
        }

        private void lnkSecond_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SendHelpLinkEvent != null)
                SendHelpLinkEvent(this, new LinkEventArgs());
        }
    }
}
