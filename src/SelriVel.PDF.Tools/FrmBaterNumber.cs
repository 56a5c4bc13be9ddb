/*
 * Runs a step-by-step PDF watermark wizard in a fixed-size main window. It moves from a welcome
 * panel through option, file-selection, text- or image-settings and summary user controls, and
 * each one is swapped into BodyPanel in turn. Each step's Next handler copies the user's entries
 * into one shared InfoClass instance, m_objInfoClass, and the summary step passes that instance to
 * StartGenerating. Step controls are built on first use, their events are wired once, and they are
 * reused when the user goes back, so earlier entries stay. The Home button disposes them and
 * replaces m_objInfoClass, so a new run starts empty. Handler errors are mostly written to the
 * shared log4net logger rather than shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.Configuration;
using System.Reflection;
using PrinoVex.Gadgets;
namespace SelriVel.PDF.Tools
{
    /// <summary>
    /// Main window and wizard controller; it owns the shared InfoClass and decides which step
    /// control is shown in BodyPanel.
    /// </summary>
    public class FrmBaterNumber : System.Windows.Forms.Form
    {
        #region Constractor,Destructor

        /// <summary>
        /// Designer container; Dispose releases the components registered in it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FontDialog ChooseFont;
        private System.Windows.Forms.ColorDialog ChooseColor;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewBlogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewWebsiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewPDFRelatedProductsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFUnlockerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDFSplitMergeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acrobatReaderPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem positionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateProductToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip ToolStrip;
        private System.Windows.Forms.ToolStripButton HomeToolTip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStrip_StampPDF;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton BuytoolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton HelptoolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton SupporttoolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton ExittoolStripButton1;
        private PrinoVex.UIFramework.WelCome welCome1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        /// <summary>
        /// Holds exactly one step at a time: every navigation handler clears its Controls and then
        /// adds the next step docked to Fill.
        /// </summary>
        internal System.Windows.Forms.Panel BodyPanel;
        /// <summary>
        /// One logger for the whole form, static so every handler writes to the same
        /// "FrmBaterNumber" log; the constructor configures log4net before the first write.
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("FrmBaterNumber");
        /// <summary>
        /// Static and public, so any class can read it; it is set to true when the user goes back
        /// from file selection to the option step, and nothing in this form resets it.
        /// </summary>
        public static bool m_SelectPrev = false;

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then lets the base Form
        /// release its own handle and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }
        /// <summary>
        /// Builds the menu, header, toolbar and body panel. Docked controls are laid out from the
        /// last one added to the first, so mainMenu (24 px high) takes the top, then panel1 (88 px)
        /// sits at y=24, ToolStrip (38 px) at y=112, and BodyPanel fills the rest from y=150: 663 -
        /// 150 = 513 px, which matches the welcome control's size.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBaterNumber));
            this.ChooseFont = new System.Windows.Forms.FontDialog();
            this.ChooseColor = new System.Windows.Forms.ColorDialog();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acrobatReaderPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.positionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateProductToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.viewBlogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.viewPDFRelatedProductsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFUnlockerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDFSplitMergeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.HomeToolTip = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_StampPDF = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.BuytoolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.HelptoolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.SupporttoolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ExittoolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.BodyPanel = new System.Windows.Forms.Panel();
            this.welCome1 = new PrinoVex.UIFramework.WelCome();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mainMenu.SuspendLayout();
            this.ToolStrip.SuspendLayout();
            this.BodyPanel.SuspendLayout();
            this.SuspendLayout();
            // mainMenu
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(884, 24);
            this.mainMenu.TabIndex = 10;
            this.mainMenu.Text = "menuStrip1";
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // exitToolStripMenuItem
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click_1);
            // optionsToolStripMenuItem
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acrobatReaderPathToolStripMenuItem,
            this.positionsToolStripMenuItem});
            this.optionsToolStripMenuItem.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // acrobatReaderPathToolStripMenuItem
            this.acrobatReaderPathToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("acrobatReaderPathToolStripMenuItem.Image")));
            this.acrobatReaderPathToolStripMenuItem.Name = "acrobatReaderPathToolStripMenuItem";
            this.acrobatReaderPathToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.acrobatReaderPathToolStripMenuItem.Text = "Acrobat Reader Path";
            this.acrobatReaderPathToolStripMenuItem.Visible = false;
            this.acrobatReaderPathToolStripMenuItem.Click += new System.EventHandler(this.acrobatReaderPathToolStripMenuItem_Click);
            // positionsToolStripMenuItem
            this.positionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("positionsToolStripMenuItem.Image")));
            this.positionsToolStripMenuItem.Name = "positionsToolStripMenuItem";
            this.positionsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.positionsToolStripMenuItem.Text = "Layout";
            this.positionsToolStripMenuItem.Click += new System.EventHandler(this.positionsToolStripMenuItem_Click);
            // aboutToolStripMenuItem
            this.aboutToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutUsToolStripMenuItem,
            this.activateProductToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.toolStripSeparator6,
            this.viewBlogToolStripMenuItem,
            this.viewWebsiteToolStripMenuItem,
            this.toolStripSeparator7,
            this.viewPDFRelatedProductsToolStripMenuItem});
            this.aboutToolStripMenuItem.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.aboutToolStripMenuItem.Text = "Help";
            // aboutUsToolStripMenuItem
            this.aboutUsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aboutUsToolStripMenuItem.Image")));
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.aboutUsToolStripMenuItem.Text = "About Us";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            // activateProductToolStripMenuItem
            this.activateProductToolStripMenuItem.Image = SelriVel.PDF.Tools.Properties.Resources.m_activate;
            this.activateProductToolStripMenuItem.Name = "activateProductToolStripMenuItem";
            this.activateProductToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.activateProductToolStripMenuItem.Text = "Activate Product";
            this.activateProductToolStripMenuItem.Click += new System.EventHandler(this.activateProductToolStripMenuItem_Click);
            // helpToolStripMenuItem
            this.helpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripMenuItem.Image")));
            this.helpToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // toolStripSeparator6
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(224, 6);
            // viewBlogToolStripMenuItem
            this.viewBlogToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("viewBlogToolStripMenuItem.Image")));
            this.viewBlogToolStripMenuItem.Name = "viewBlogToolStripMenuItem";
            this.viewBlogToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.viewBlogToolStripMenuItem.Text = "View Blog";
            this.viewBlogToolStripMenuItem.Click += new System.EventHandler(this.viewBlogToolStripMenuItem_Click);
            // viewWebsiteToolStripMenuItem
            this.viewWebsiteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("viewWebsiteToolStripMenuItem.Image")));
            this.viewWebsiteToolStripMenuItem.Name = "viewWebsiteToolStripMenuItem";
            this.viewWebsiteToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.viewWebsiteToolStripMenuItem.Text = "View Website";
            this.viewWebsiteToolStripMenuItem.Click += new System.EventHandler(this.viewWebsiteToolStripMenuItem_Click);
            // toolStripSeparator7
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(224, 6);
            // viewPDFRelatedProductsToolStripMenuItem
            this.viewPDFRelatedProductsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pDFUnlockerToolStripMenuItem,
            this.pDFSplitMergeToolStripMenuItem});
            this.viewPDFRelatedProductsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("viewPDFRelatedProductsToolStripMenuItem.Image")));
            this.viewPDFRelatedProductsToolStripMenuItem.Name = "viewPDFRelatedProductsToolStripMenuItem";
            this.viewPDFRelatedProductsToolStripMenuItem.Size = new System.Drawing.Size(227, 22);
            this.viewPDFRelatedProductsToolStripMenuItem.Text = "View PDF Related Products";
            this.viewPDFRelatedProductsToolStripMenuItem.Click += new System.EventHandler(this.viewPDFRelatedProductsToolStripMenuItem_Click);
            // pDFUnlockerToolStripMenuItem
            this.pDFUnlockerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pDFUnlockerToolStripMenuItem.Image")));
            this.pDFUnlockerToolStripMenuItem.Name = "pDFUnlockerToolStripMenuItem";
            this.pDFUnlockerToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.pDFUnlockerToolStripMenuItem.Text = "PDF Unlocker";
            this.pDFUnlockerToolStripMenuItem.Click += new System.EventHandler(this.pDFUnlockerToolStripMenuItem_Click);
            // pDFSplitMergeToolStripMenuItem
            this.pDFSplitMergeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pDFSplitMergeToolStripMenuItem.Image")));
            this.pDFSplitMergeToolStripMenuItem.Name = "pDFSplitMergeToolStripMenuItem";
            this.pDFSplitMergeToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.pDFSplitMergeToolStripMenuItem.Text = "PDF Split and Merge";
            this.pDFSplitMergeToolStripMenuItem.Click += new System.EventHandler(this.pDFSplitMergeToolStripMenuItem_Click);
            // ToolStrip
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HomeToolTip,
            this.toolStripSeparator1,
            this.toolStrip_StampPDF,
            this.toolStripSeparator2,
            this.BuytoolStripButton1,
            this.toolStripSeparator3,
            this.HelptoolStripButton1,
            this.toolStripSeparator4,
            this.SupporttoolStripButton1,
            this.toolStripSeparator5,
            this.ExittoolStripButton1});
            this.ToolStrip.Location = new System.Drawing.Point(0, 112);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(884, 38);
            this.ToolStrip.Stretch = true;
            this.ToolStrip.TabIndex = 14;
            this.ToolStrip.Text = "toolStrip1";
            this.ToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            // HomeToolTip
            this.HomeToolTip.Enabled = false;
            this.HomeToolTip.Image = SelriVel.PDF.Tools.Properties.Resources.m_home;
            this.HomeToolTip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HomeToolTip.Name = "HomeToolTip";
            this.HomeToolTip.Size = new System.Drawing.Size(44, 35);
            this.HomeToolTip.Text = "Home";
            this.HomeToolTip.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.HomeToolTip.ToolTipText = "Home";
            this.HomeToolTip.Click += new System.EventHandler(this.HomeToolTip_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // toolStrip_StampPDF
            this.toolStrip_StampPDF.Image = SelriVel.PDF.Tools.Properties.Resources.pdf_watermark;
            this.toolStrip_StampPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStrip_StampPDF.Name = "toolStrip_StampPDF";
            this.toolStrip_StampPDF.Size = new System.Drawing.Size(69, 35);
            this.toolStrip_StampPDF.Text = "Watermark";
            this.toolStrip_StampPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStrip_StampPDF.Click += new System.EventHandler(this.toolStrip_StampPDF_Click);
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // BuytoolStripButton1
            this.BuytoolStripButton1.Image = SelriVel.PDF.Tools.Properties.Resources.m_activate;
            this.BuytoolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BuytoolStripButton1.Name = "BuytoolStripButton1";
            this.BuytoolStripButton1.Size = new System.Drawing.Size(99, 35);
            this.BuytoolStripButton1.Text = "Activate Product";
            this.BuytoolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BuytoolStripButton1.Click += new System.EventHandler(this.BuytoolStripButton1_Click_1);
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 38);
            // HelptoolStripButton1
            this.HelptoolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("HelptoolStripButton1.Image")));
            this.HelptoolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HelptoolStripButton1.Name = "HelptoolStripButton1";
            this.HelptoolStripButton1.Size = new System.Drawing.Size(36, 35);
            this.HelptoolStripButton1.Text = "Help";
            this.HelptoolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.HelptoolStripButton1.ToolTipText = "Help";
            this.HelptoolStripButton1.Click += new System.EventHandler(this.HelptoolStripButton1_Click_1);
            // toolStripSeparator4
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 38);
            // SupporttoolStripButton1
            this.SupporttoolStripButton1.Image = SelriVel.PDF.Tools.Properties.Resources.m_suport_F_online;
            this.SupporttoolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SupporttoolStripButton1.Name = "SupporttoolStripButton1";
            this.SupporttoolStripButton1.Size = new System.Drawing.Size(53, 35);
            this.SupporttoolStripButton1.Text = "Support";
            this.SupporttoolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.SupporttoolStripButton1.Click += new System.EventHandler(this.SupporttoolStripButton1_Click_1);
            // toolStripSeparator5
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 38);
            // ExittoolStripButton1
            this.ExittoolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("ExittoolStripButton1.Image")));
            this.ExittoolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExittoolStripButton1.Name = "ExittoolStripButton1";
            this.ExittoolStripButton1.Size = new System.Drawing.Size(29, 35);
            this.ExittoolStripButton1.Text = "Exit";
            this.ExittoolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ExittoolStripButton1.Click += new System.EventHandler(this.ExittoolStripButton1_Click_1);
            // BodyPanel
            this.BodyPanel.Controls.Add(this.welCome1);
            this.BodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BodyPanel.Location = new System.Drawing.Point(0, 150);
            this.BodyPanel.Name = "BodyPanel";
            this.BodyPanel.Size = new System.Drawing.Size(884, 513);
            this.BodyPanel.TabIndex = 15;
            // welCome1
            this.welCome1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.welCome1.FirstLink = "Add Watermark";
            this.welCome1.FirstLinkText = "Add watermark to the PDF.";
            this.welCome1.Location = new System.Drawing.Point(0, 0);
            this.welCome1.Margin = new System.Windows.Forms.Padding(0);
            this.welCome1.Name = "welCome1";
            this.welCome1.SecondLink = "Help";
            this.welCome1.SecondLinkText = "Read about PrinoVex PDF Watermark.";
            this.welCome1.Size = new System.Drawing.Size(884, 513);
            this.welCome1.TabIndex = 0;
            this.welCome1.SendHelpLinkEvent += new PrinoVex.UIFramework.WelCome.SendEventHandler(this.welCome1_SendHelpLinkEvent);
            this.welCome1.SendProductLinkEvent += new PrinoVex.UIFramework.WelCome.SendEventHandler(this.welCome1_SendProductLinkEvent);
            // panel1
            this.panel1.BackgroundImage = SelriVel.PDF.Tools.Properties.Resources.header_pdf_watermark;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(884, 88);
            this.panel1.TabIndex = 11;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // FrmBaterNumber
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(884, 663);
            this.Controls.Add(this.BodyPanel);
            this.Controls.Add(this.ToolStrip);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mainMenu);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmBaterNumber";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PrinoVex PDF Watermark - v1.0";
            this.Load += new System.EventHandler(this.FrmBaterNumber_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBaterNumber_FormClosing);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.BodyPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Builds the controls, starts logging, adapts the title and activation buttons to the
        /// licence state, and reads layout and product settings from the application config.
        /// </summary>
        public FrmBaterNumber()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            #region Comman Settings
            // Reads log4net settings from the application config; it must run before the Info
            // calls below, or they may not reach any appender.
            log4net.Config.XmlConfigurator.Configure();
            m_objLogFile.Info("=======================================================");
            m_objLogFile.Info("Machine Name:" + Environment.MachineName);
            m_objLogFile.Info("Date Of Execution:" + DateTime.Now.ToString());
            // A demo licence adds " (Demo Version)" to the title and sets LicenseType to "DEMO";
            // otherwise LicenseType stays null.
            if (Util.IsFullVersion() == false)
            {
                LicenseType = "DEMO";
                Text += " (Demo Version)";
            }
            else
            {
                Text += " (Full Version)";
            }
            // Activation stays reachable only in the demo; with a full licence both the toolbar
            // button and the Help-menu item are disabled from the start.
            if (Util.IsFullVersion() == false)
            {
                BuytoolStripButton1.Enabled = true;
                activateProductToolStripMenuItem.Enabled = true;
            }
            else
            {
                BuytoolStripButton1.Enabled = false;
                activateProductToolStripMenuItem.Enabled = false;
            }
            // Convert.ToInt32 turns a missing key (null) into 0 but throws FormatException on
            // non-numeric text, and that exception escapes the constructor.
            PDFLayout.BottomRightX = Convert.ToInt32(ConfigurationSettings.AppSettings["BottomRightX"]);
            PDFLayout.BottomHeight = Convert.ToInt32(ConfigurationSettings.AppSettings["BottomHeight"]);
            MessageClass.ProductName = System.Configuration.ConfigurationSettings.AppSettings["ProductName"];
            MessageClass.ProductVersion = System.Configuration.ConfigurationSettings.AppSettings["ProductVersion"];
            // Creates the first shared settings object; the wizard handlers dereference it and
            // expect it not to be null.
            m_objInfoClass = new InfoClass();
            #endregion
        }

        /// <summary>
        /// Adds an extended window style to the form's creation parameters before its handle is
        /// created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleParam = base.CreateParams;
                // 0x02000000 is the Win32 WS_EX_COMPOSITED style, which makes Windows paint the
                // form and all its children double-buffered, so clearing and refilling BodyPanel
                // flickers less.
                handleParam.ExStyle |= 0x02000000;
                return handleParam;
            }
        }
        #endregion Constractor,Destructor
        #region Comman Events

        /// <summary>
        /// Next on the option step: saves whether a text or an image watermark was chosen, then
        /// shows the file-selection step.
        /// </summary>
        private void m_objOptionControl_NextClick()
        {
            try
            {
                m_objInfoClass.rbTextWatermark = obj_OptonUsrCntrl.rbTextWatermark.Checked;
                m_objInfoClass.rbImageWatermark = obj_OptonUsrCntrl.rbImageWatermark.Checked;
                BodyPanel.Controls.Clear();
                // The file-selection control is built and its four events are subscribed only
                // once; later visits reuse it, so the file list survives going back and forth.
                if (obj_SelectPDFCntrl == null)
                {
                    obj_SelectPDFCntrl = new SelectPDFUsrCntrl();
                    obj_SelectPDFCntrl.ActiveControl = obj_SelectPDFCntrl.btnAddFile;
                    obj_SelectPDFCntrl.SelectPDFNxt += new SelectPDFUsrCntrl.SelectPDFNextClick(m_SelectPDF_SelectPDFNxt);
                    obj_SelectPDFCntrl.PreviousClickEvent += new SelectPDFUsrCntrl.PreviousClick(m_SelectPDF_PrveClick);
                    obj_SelectPDFCntrl.OnCancelButtonClick += new SelectPDFUsrCntrl.CancelButtonClick(m_Select_Cancel_Click);
                    obj_SelectPDFCntrl.btnAllRemoveClick += new SelectPDFUsrCntrl.RemoveAllBtnClick(obj_SelectPDFCntrl_btnAllRemoveClick);
                }
                obj_SelectPDFCntrl.Dock = DockStyle.Fill;
                BodyPanel.Controls.Add(obj_SelectPDFCntrl);
                // Pumps pending messages so the new step paints before the handler returns.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->m_objOptionControl_NextClick");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Remove All on the file step: empties the grid, the control's own list and the copy in
        /// m_objInfoClass, so the summary cannot list files that were removed, then lets the
        /// control disable its buttons.
        /// </summary>
        void obj_SelectPDFCntrl_btnAllRemoveClick()
        {
            obj_SelectPDFCntrl.dataGridViewPDFFiles.Rows.Clear();
            obj_SelectPDFCntrl.m_ArrayList.Clear();
            m_objInfoClass.m_ArrayListImportFilePaths.Clear();
            obj_SelectPDFCntrl.DisableControls();
        }
        /// <summary>
        /// Close raises FormClosing, where the user must confirm; answering No keeps the window and
        /// the current step.
        /// </summary>
        private void m_Select_Cancel_Click()
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->m_Select_Cancel_Click");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Back from file selection: shows the cached option control again with its previous choice
        /// and records the move in the static flag.
        /// </summary>
        private void m_SelectPDF_PrveClick()
        {
            try
            {
                m_SelectPrev = true;
                BodyPanel.Controls.Clear();
                // obj_OptonUsrCntrl exists here because this step can only be reached through
                // toolStrip_StampPDF_Click, which creates it.
                obj_OptonUsrCntrl.Dock = DockStyle.Fill;
                BodyPanel.Controls.Add(obj_OptonUsrCntrl);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->m_SelectPDF_PrveClick");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        private void PanelChange()
        {
        }
        private void grpBaterOptions_Enter(object sender, EventArgs e)
        {

        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Opens the link by starting the browser executable named in invokeProcess with the URL as
        /// its argument.
        /// </summary>
        private void viewBlogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            invokeProcess("http://blog.vendor.example/");
        }
        /// <summary>
        /// Process.Start throws if that executable cannot be found or started; no handler around
        /// these link calls catches it.
        /// </summary>
        private void invokeProcess(string websiteName)
        {
            System.Diagnostics.Process.Start("IExplore.exe", websiteName);
        }
        private void viewWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            invokeProcess("http://www.vendor.example/");
        }

        private void pDFSplitMergeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            invokeProcess(@"http://www.tools-site.example/split-merge.html");
        }

        private void pDFUnlockerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            invokeProcess(@"http://www.tools-site.example/");
        }

        /// <summary>
        /// Routes to the same handler as the toolbar Help button, so both show the same help file.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HelptoolStripButton1_Click_1(sender, e);
        }

        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.ShowAboutUs(MessageClass.ProductName, MessageClass.ProductVersion + ".0.0", "http://www.vendor.example/");
        }

        /// <summary>
        /// Shows the splash form for 3 seconds in Load, pumping messages so it paints, so the main
        /// form appears only after the splash closes.
        /// </summary>
        private void FrmBaterNumber_Load(object sender, EventArgs e)
        {
            SplashForm obj_Splashfrm = new SplashForm();
            obj_Splashfrm.Show();
            // Checks the clock every 50 ms, so the 3-second splash runs about 60 rounds of message
            // pumping.
            for (DateTime end = DateTime.Now.AddSeconds(3); DateTime.Now < end; System.Threading.Thread.Sleep(50))
                Application.DoEvents();
            obj_Splashfrm.Close();
        }
      
        /// <summary>
        /// Opens the layout window modelessly; each click creates a new LayoutFrm.
        /// </summary>
        private void positionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutFrm lfrm = new LayoutFrm();
            lfrm.Show();
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Next on the file step: copies the selected files into m_objInfoClass, then shows the
        /// text or image options step according to the choice saved on the option step.
        /// </summary>
        private void m_SelectPDF_SelectPDFNxt()
        {
            try
            {
                InitialiseSelectPDF();
                if (m_objInfoClass != null)
                {
                    // Text takes priority if both flags are set; if neither is set, no branch runs
                    // and the file step stays on screen.
                    if (m_objInfoClass.rbTextWatermark)
                    {
                        // Both option controls send their Next, Previous and Cancel events to the
                        // same three handlers, which check the watermark type again to know which
                        // control to read.
                        if (obj_TextOptionUserControl == null)
                        {
                            obj_TextOptionUserControl = new TextOptionUserControl();
                            obj_TextOptionUserControl.btn_NextClick += new TextOptionUserControl.btnNextClick(m_FontUser_NextClick);
                            obj_TextOptionUserControl.PreviousBtnClick += new TextOptionUserControl.PrevBtnClick(m_FontUser_PrevClick);
                            obj_TextOptionUserControl.OnCancelButtonClick += new TextOptionUserControl.CancelButtonClick(m_FontUser_Cancel_Click);
                        }
                        if (true == m_objInfoClass.rbTextWatermark)
                        {
                            BodyPanel.Controls.Clear();
                            obj_TextOptionUserControl.Dock = DockStyle.Fill;
                            BodyPanel.Controls.Add(obj_TextOptionUserControl);
                        }
                    }
                    else if (m_objInfoClass.rbImageWatermark)
                    {
                        if (obj_ImageOptionsUserControl == null)
                        {
                            obj_ImageOptionsUserControl = new ImageOptionsUserControl();
                            obj_ImageOptionsUserControl.btn_NextClick += new ImageOptionsUserControl.btnNextClick(m_FontUser_NextClick);
                            obj_ImageOptionsUserControl.PreviousBtnClick += new ImageOptionsUserControl.PrevBtnClick(m_FontUser_PrevClick);
                            obj_ImageOptionsUserControl.OnCancelButtonClick += new ImageOptionsUserControl.CancelButtonClick(m_FontUser_Cancel_Click);
                        }
                        if (true == m_objInfoClass.rbImageWatermark)
                        {
                            BodyPanel.Controls.Clear();
                            obj_ImageOptionsUserControl.Dock = DockStyle.Fill;
                            BodyPanel.Controls.Add(obj_ImageOptionsUserControl);
                        }
                    }
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->m_SelectPDF_SelectPDFNxt");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Also closes through Close, so the FormClosing confirmation still applies.
        /// </summary>
        private void obj_BatesFormat_OnCancelButton()
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->obj_BatesFormat_OnCancelButton");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies the encryption-removal checkbox and the file list from the file step into
        /// m_objInfoClass, and rebuilds the list from scratch on every Next.
        /// </summary>
        private void InitialiseSelectPDF()
        {
            try
            {
                if (obj_SelectPDFCntrl.chkRemoveEncryption.Checked)
                {
                    m_objInfoClass.m_rbRemoveEncryption = true;
                }
                else
                {
                    m_objInfoClass.m_rbRemoveEncryption = false;
                }
                // Clearing first stops files removed in the grid since the last Next from
                // lingering in the shared list.
                if (m_objInfoClass.m_ArrayListImportFilePaths.Count > 0)
                    m_objInfoClass.m_ArrayListImportFilePaths.Clear();
                // Copies paths in order and skips repeats: ["a.pdf", "b.pdf", "a.pdf"] becomes
                // ["a.pdf", "b.pdf"]. The first path is added without a Contains check because the
                // list is still empty then.
                for (int i = 0; i < obj_SelectPDFCntrl.m_ArrayList.Count; i++)
                {
                    string str = obj_SelectPDFCntrl.m_ArrayList[i].ToString();
                    if (m_objInfoClass.m_ArrayListImportFilePaths.Count > 0)
                    {
                        if (!m_objInfoClass.m_ArrayListImportFilePaths.Contains(str))
                        {
                            m_objInfoClass.m_ArrayListImportFilePaths.Add(str);
                        }
                    }
                    else
                    {
                        m_objInfoClass.m_ArrayListImportFilePaths.Add(str);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->InitialiseSelectPDF");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }

        private void m_FontUser_Cancel_Click()
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->m_FontUser_Cancel_Click");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Next on the text or image step: collects its settings, checks them in a fixed order, and
        /// shows the summary only if every check passes. The first failure shows an alert and
        /// returns, so the user stays on the current step.
        /// </summary>
        private void m_FontUser_NextClick()
        {
            try
            {
                if (m_objInfoClass.rbTextWatermark)
                {
                    InitialiseFontUser();
                    // Null and empty text are both rejected; text made only of spaces passes this
                    // check.
                    if (m_objInfoClass.m_WatermarkText == null || m_objInfoClass.m_WatermarkText == "")
                    {
                        Util.ShowAlert(MessageClass.Caption, "Please enter the watermark text.", Choice.OK);
                        return;
                    }
                }
                else if (m_objInfoClass.rbImageWatermark)
                {
                    InitialiseImageOptionsUserControl();
                    if (m_objInfoClass.m_WatermarkImage == null || m_objInfoClass.m_WatermarkImage == "")
                    {
                        Util.ShowAlert(MessageClass.Caption, "Please select watermark image.", Choice.OK);
                        return;
                    }
                }

                // Position is checked after the type-specific copy because both Initialise methods
                // write m_WatermarkPosition.
                if (m_objInfoClass.m_WatermarkPosition == null || m_objInfoClass.m_WatermarkPosition == "")
                {
                    Util.ShowAlert(MessageClass.Caption, "Please select watermark position.", Choice.OK);
                    return;
                }

                if (m_objInfoClass.m_ExportPath == null || m_objInfoClass.m_ExportPath == "")
                {
                    Util.ShowAlert(MessageClass.Caption, "Please select the destination folder path.", Choice.OK);
                    return;
                }

                BodyPanel.Controls.Clear();
                // The summary control is built and its five events are wired once; later visits
                // reuse it, and SummaryBeforeLoad refills it each time.
                if (obj_Summary == null)
                {
                    obj_Summary = new SummaryUserCntrl();
                    obj_Summary.OnPrintClick += new SummaryUserCntrl.PrintClick(m_Summary_PrintClick);
                    obj_Summary.PreviousBtnClick += new SummaryUserCntrl.PrevBtnClick(m_SummaryCntrl_PrevClick);
                    obj_Summary.OnGenerateClick += new SummaryUserCntrl.GenerateButtonClick(obj_Summary_OnGenerateClick);
                    obj_Summary.OnPreviewClick += new SummaryUserCntrl.PreviewButtonClick(obj_Summary_OnPreviewClick);
                    obj_Summary.OnCancelButtonClick += new SummaryUserCntrl.OnCancelBtnClick(Summary_OnCancel_Click);
                    
                }
                // If filling the summary fails (in practice an image that cannot be loaded), the
                // wizard returns to the options step and shows the image alert before anything is
                // added to BodyPanel.
                if (!SummaryBeforeLoad())
                {
                    m_SummaryCntrl_PrevClick();
                    Util.ShowAlert(MessageClass.Caption, "Please select watermark image.", Choice.OK);
                    return;
                }
                obj_Summary.Dock = DockStyle.Fill;
                BodyPanel.Controls.Add(obj_Summary);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->m_FontUser_NextClick");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        private void Summary_OnCancel_Click()
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->Summary_OnCancel_Click");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Shows the fields that belong to the chosen watermark type, hides the others, fills the
        /// file grid, and returns false only if something throws, which the caller treats as a
        /// reason to go back.
        /// </summary>
        private bool SummaryBeforeLoad()
        {
            try
            {
                if (m_objInfoClass.rbTextWatermark)
                {
                    obj_Summary.lblSelectedOption.Visible = true;
                    obj_Summary.lblSelectedOption.Text = "Text Watermark";
                    obj_Summary.lblFontSize.Visible = true;
                    obj_Summary.lblFontSize.Text = m_objInfoClass.m_FontSize.ToString();

                    obj_Summary.lblText_.Visible = true;
                    obj_Summary.lblText.Visible = true;
                    obj_Summary.lblText.Text = m_objInfoClass.m_WatermarkText;

                    // The colour is shown by painting the label's background, so its text is
                    // cleared.
                    obj_Summary.lblFontColor.Text = "";
                    obj_Summary.lblFontColor.BackColor = m_objInfoClass.m_Color;
                    obj_Summary.lblFontColor.Visible = true;
                     obj_Summary.lblTextWatermarkPriview.Text = m_objInfoClass.m_WatermarkText;
                     obj_Summary.lblFontSize.Visible = true;
                     obj_Summary.lblFontSize_.Visible = true;
                     obj_Summary.pnlFontColor.Visible = true;
                     obj_Summary.lblFontColor_.Visible = true;  
                     obj_Summary.lblColorTransparancy_.Visible = false;
                     obj_Summary.lblColorTransparancy.Visible = false;
                     obj_Summary.pnlImage.Visible = false;
                     obj_Summary.lblImage_.Visible = false;
                }
                else if (m_objInfoClass.rbImageWatermark)
                {
                    obj_Summary.pnlImage.Visible = true;
                    obj_Summary.lblSelectedOption.Visible = true;
                    obj_Summary.lblSelectedOption.Text = "Image Watermark";
                    obj_Summary.lblImage_.Visible = true;
                    obj_Summary.pnlImage.Visible = true;
                    // The image is loaded from the path entered in the options step; a missing or
                    // unreadable file throws here, and the catch below logs it and returns false,
                    // so the wizard goes back to the options step.
                    Image oldImage = obj_Summary.pnlImage.BackgroundImage;
                    obj_Summary.pnlImage.BackgroundImage = Image.FromFile(m_objInfoClass.m_WatermarkImage);
                    // The old image is disposed only after the panel holds the new one, so the
                    // panel never points at a disposed image.
                    if (oldImage != null)
                        oldImage.Dispose();
                    obj_Summary.lblText_.Visible = false;
                    obj_Summary.lblText.Visible = false;
                    obj_Summary.lblFontSize_.Visible = false;
                    obj_Summary.lblFontSize.Visible = false;
                    obj_Summary.lblFontSize_.Visible = false;
                    obj_Summary.pnlFontColor.Visible = false;
                    obj_Summary.lblFontColor_.Visible = false;
                }
                obj_Summary.lblColorTransparancy_.Visible = true;
                // Opacity is shown with a percent sign, e.g. 40 becomes "40 %"; these lines run
                // for both watermark types.
                obj_Summary.lblColorTransparancy.Text = m_objInfoClass.m_ColorOpacityPercentage.ToString() + " %";
                obj_Summary.lblColorTransparancy.Visible = true;
                obj_Summary.lblPDFFileCount.Visible = true;
                obj_Summary.lblPDFFileCount.Text = m_objInfoClass.m_ArrayListImportFilePaths.Count.ToString();
                obj_Summary.btnGenerate.Enabled = true;
                if (!string.IsNullOrEmpty(m_objInfoClass.m_WatermarkPosition))
                {
                    obj_Summary.lblBatesPosition.Visible = true;
                    obj_Summary.lblBatesPosition.Text = m_objInfoClass.m_WatermarkPosition;
                }
                // Clearing first keeps rows from an earlier visit from being listed twice.
                obj_Summary.SummaryDataGrid.Rows.Clear();
                for (int i = 0; i < m_objInfoClass.m_ArrayListImportFilePaths.Count; i++)
                {
                    string fileName = m_objInfoClass.m_ArrayListImportFilePaths[i].ToString();
                    // The grid shows the part after the last backslash: "C:\Docs\a.pdf" gives
                    // "a.pdf", and a path without a backslash is shown whole.
                    string[] strArry = fileName.Split(new char[] { '\\' });
                    string str = strArry[strArry.Length - 1];
                    int rowIndex = obj_Summary.SummaryDataGrid.Rows.Add();
                    int columnIndex = 0;
                    // The grid needs at least three columns: file name, full path and a "Pending"
                    // status that generation can then update.
                    obj_Summary.SummaryDataGrid.Rows[rowIndex].Cells[columnIndex].Value = str;
                    obj_Summary.SummaryDataGrid.Rows[rowIndex].Cells[columnIndex + 1].Value = fileName;
                    obj_Summary.SummaryDataGrid.Rows[rowIndex].Cells[columnIndex + 2].Value = "Pending";
                }
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->SummaryBeforeLoad");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Preview hands the same shared settings to StartGenerating, just as Generate does.
        /// </summary>
        private void obj_Summary_OnPreviewClick()
        {
            try
            {
                obj_Summary.StartGenerating(m_objInfoClass);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->obj_Summary_OnPreviewClick");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Turns the toolbar buttons and the Layout menu item on or off around generation; with a
        /// full licence the activation button stays off whichever value is passed.
        /// </summary>
        private void obj_Summary_enableButtons(bool enable)
        {
            if (Util.IsFullVersion())
                BuytoolStripButton1.Enabled = false;
            else
                BuytoolStripButton1.Enabled = enable;
            HomeToolTip.Enabled = enable;
            HelptoolStripButton1.Enabled = enable;
            SupporttoolStripButton1.Enabled = enable;
            positionsToolStripMenuItem.Enabled = enable;
        }
        /// <summary>
        /// Disables the buttons while generation runs; the finally block turns them back on even if
        /// StartGenerating throws, and the inner catch logs the error.
        /// </summary>
        private void obj_Summary_OnGenerateClick()
        {
            try
            {
                try
                {
                    obj_Summary_enableButtons(false);
                    obj_Summary.StartGenerating(m_objInfoClass);
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Function:: FrmBaterNumber->obj_Summary_OnGenerateClick");
                    m_objLogFile.Error("Message: " + ex.Message);
                    m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
                }

            }
            finally
            {
                obj_Summary_enableButtons(true);
            }
        }


        /// <summary>
        /// Copies the text step's entries into m_objInfoClass. Any exception is logged, and the
        /// values copied before it stay in place.
        /// </summary>
        private void InitialiseFontUser()
        {
            try
            {
                m_objInfoClass.m_WatermarkText = obj_TextOptionUserControl.txtToWatermark.Text;
                // The combo-box text assigned a few lines below replaces this value, so the
                // position shown in cmbPosition is the one kept.
                m_objInfoClass.m_WatermarkPosition = obj_TextOptionUserControl.obj_InfoClass.m_WatermarkPosition;
                m_objInfoClass.m_ColorOpacityPercentage = obj_TextOptionUserControl.m_ColorOpacityPercentage;
                m_objInfoClass.m_Color = obj_TextOptionUserControl.lblColour.BackColor;
                m_objInfoClass.m_WatermarkPosition = obj_TextOptionUserControl.cmbPosition.Text;
                // numericUpDown holds a decimal, so Convert.ToInt32 rounds it to the nearest
                // integer, and a .5 value goes to the even one.
                m_objInfoClass.m_FontSize = Convert.ToInt32(obj_TextOptionUserControl.numericUpDownFontSize.Value);
                // An empty destination box leaves any earlier export path in place rather than
                // clearing it.
                if (!string.IsNullOrEmpty(obj_TextOptionUserControl.txtDestinationPath.Text))
                {
                    m_objInfoClass.m_ExportPath = obj_TextOptionUserControl.txtDestinationPath.Text;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->InitialiseFontUser");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }

        }

        /// <summary>
        /// Copies the image step's entries into m_objInfoClass. Position and export path are
        /// overwritten only when their boxes are not empty, so earlier values carry over otherwise.
        /// </summary>
        private void InitialiseImageOptionsUserControl()
        {
            try
            {
                m_objInfoClass.m_WatermarkImage = obj_ImageOptionsUserControl.txtImagePath.Text;
                if (!string.IsNullOrEmpty(obj_ImageOptionsUserControl.cmbPlacement.Text))
                {
                    m_objInfoClass.m_WatermarkPosition = obj_ImageOptionsUserControl.cmbPlacement.Text;
                }
                m_objInfoClass.m_ColorOpacityPercentage = obj_ImageOptionsUserControl.m_ColorOpacityPercentage;
                m_objInfoClass.m_scaleToFit = obj_ImageOptionsUserControl.chkBoxScaleImage.Checked;
                if (!string.IsNullOrEmpty(obj_ImageOptionsUserControl.txtDestinationPath.Text))
                {
                    m_objInfoClass.m_ExportPath = obj_ImageOptionsUserControl.txtDestinationPath.Text;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->InitialiseImageOptionsUserControl");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }

        }
        /// <summary>
        /// Print goes through the same path as Generate, including the button disabling.
        /// </summary>
        private void m_Summary_PrintClick()
        {
            obj_Summary_OnGenerateClick();
        }
        /// <summary>
        /// Back from the summary, or after a failed summary load: shows the cached options control
        /// for the chosen watermark type with its entries still filled in.
        /// </summary>
        private void m_SummaryCntrl_PrevClick()
        {
            try
            {
                BodyPanel.Controls.Clear();
                if (m_objInfoClass.rbTextWatermark)
                {
                    obj_TextOptionUserControl.Dock = DockStyle.Fill;
                    BodyPanel.Controls.Add(obj_TextOptionUserControl);
                }
                else if (m_objInfoClass.rbImageWatermark)
                {
                    obj_ImageOptionsUserControl.Dock = DockStyle.Fill;
                    BodyPanel.Controls.Add(obj_ImageOptionsUserControl);
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->m_SummaryCntrl_PrevClick");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Back from the text or image step: shows the cached file-selection control with its list
        /// unchanged.
        /// </summary>
        private void m_FontUser_PrevClick()
        {
            try
            {
                BodyPanel.Controls.Clear();
                obj_SelectPDFCntrl.Dock = DockStyle.Fill;
                BodyPanel.Controls.Add(obj_SelectPDFCntrl);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->m_FontUser_PrevClick");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }

        }
        /// <summary>
        /// Does the same as m_FontUser_PrevClick and returns to the file-selection step.
        /// </summary>
        private void m_BatesFormat_PrevClick()
        {
            try
            {
                BodyPanel.Controls.Clear();
                obj_SelectPDFCntrl.Dock = DockStyle.Fill;
                BodyPanel.Controls.Add(obj_SelectPDFCntrl);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->m_BatesFormat_PrevClick");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        private void BuytoolStripButton1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("IExplore.exe", @"http://www.vendor.example/pdf-watermark/order-now.html");
        }
        private void HelptoolStripButton1_Click(object sender, EventArgs e)
        {
            HelptoolStripButton1_Click_1(sender, e);
        }
        private void SupporttoolStripButton1_Click(object sender, EventArgs e)
        {

        }
        private void ExittoolStripButton1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts the wizard. It disables its own button and enables Home, so a new run can begin
        /// only after Home resets the state.
        /// </summary>
        private void toolStrip_StampPDF_Click(object sender, EventArgs e)
        {
            try
            {

                toolStrip_StampPDF.Enabled = false;
                HomeToolTip.Enabled = true;
                BodyPanel.Controls.Clear();
                // The option control is created and wired only once per run; ReInitToNull sets
                // this field back to null.
                if (obj_OptonUsrCntrl == null)
                {
                    obj_OptonUsrCntrl = new OptionUserControl();
                    obj_OptonUsrCntrl.NextClick += new OptionUserControl.OnNextClick(m_objOptionControl_NextClick);
                    obj_OptonUsrCntrl.OnCancelBtnClick += new OptionUserControl.OnCancelClick(m_ObjCancel_CancelClick);
                }

                obj_OptonUsrCntrl.Dock = DockStyle.Fill;
                BodyPanel.Controls.Add(obj_OptonUsrCntrl);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->toolStrip_StampPDF_Click");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }

        private void m_ObjCancel_CancelClick()
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->m_ObjCancel_CancelClick");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// The welcome panel's product link starts the wizard exactly as the Watermark toolbar
        /// button does.
        /// </summary>
        private void welCome1_SendProductLinkEvent(object sender, PrinoVex.UIFramework.LinkEventArgs e)
        {
            toolStrip_StampPDF_Click(sender, e);
        }

        /// <summary>
        /// Lets the user pick the reader executable and saves its path as the AcroPath appSetting
        /// in the program's config file; the designer hides this menu item.
        /// </summary>
        private void acrobatReaderPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.AddExtension = true;
                ofd.CheckFileExists = true;
                ofd.CheckPathExists = true;
                ofd.DefaultExt = "*.exe";
                ofd.Multiselect = false;
                ofd.Filter = "Executable (*.exe)|*.exe|All files(*.*)|*.*";

                // Cancelling the dialog leaves the config file untouched.
                if (ofd.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                // The comparison is lower-cased, so any capitalisation of the expected file name
                // is accepted; any other file only shows an alert.
                if (Path.GetFileName(ofd.FileName).ToLower() != "acrord32.exe")
                {
                    Util.ShowAlert(MessageClass.Caption, "Please select Acrobat Reader EXE.", Choice.OK);
                }
                else
                {
                    string acroPath = ofd.FileName;

                    // Builds the config file name from the assembly path, e.g. "C:\App\Tool.exe"
                    // becomes "C:\App\Tool.exe.CONFIG"; Windows file names ignore case, so this
                    // opens Tool.exe.config.
                    string configPath = Assembly.GetExecutingAssembly().Location + ".CONFIG";
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver set, the loader does not fetch external DTDs or entities
                    // while reading the config.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(configPath);
                    // If the config has no AcroPath entry this returns null, the next line throws,
                    // the catch logs it, and nothing is saved.
                    XmlNode acroPathNode = xmlDoc.SelectSingleNode(@"configuration/appSettings/add[@key='AcroPath']");

                    ((XmlElement)acroPathNode).SetAttribute("value", acroPath);
                    xmlDoc.Save(configPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->acrobatReaderPathToolStripMenuItem_Click");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Home: throws away the current run and shows the welcome panel again, with the Watermark
        /// button enabled and Home disabled.
        /// </summary>
        private void HomeToolTip_Click(object sender, EventArgs e)
        {
            try
            {
                ReInitToNull();
                toolStrip_StampPDF.Enabled = true;
                HomeToolTip.Enabled = false;
                BodyPanel.Controls.Clear();
                welCome1.Dock = DockStyle.Fill;
                BodyPanel.Controls.Add(welCome1);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->HomeToolTip_Click");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Gives the wizard a new settings object and disposes every cached step control, setting
        /// each field to null. The next visit to each step therefore builds a new control and wires
        /// its events again.
        /// </summary>
        private void ReInitToNull()
        {
            m_objInfoClass = new InfoClass();
            if (obj_OptonUsrCntrl != null)
            {
                obj_OptonUsrCntrl.Dispose();
                obj_OptonUsrCntrl = null;
            }
            if (obj_SelectPDFCntrl != null)
            {
                obj_SelectPDFCntrl.Dispose();
                obj_SelectPDFCntrl = null;
            }
            if (obj_TextOptionUserControl != null)
            {
                obj_TextOptionUserControl.Dispose();
                obj_TextOptionUserControl = null;
            }
            if (obj_ImageOptionsUserControl != null)
            {
                obj_ImageOptionsUserControl.Dispose();
                obj_ImageOptionsUserControl = null;
            }
            if (obj_Summary != null)
            {
                obj_Summary.Dispose();
                obj_Summary = null;
            }
        }

        private void viewPDFRelatedProductsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Activation is handled by Util and uses the product caption as its title.
        /// </summary>
        private void activateProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.ActivateProduct(MessageClass.Caption);
        }

        private void exitToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->exitToolStripMenuItem_Click_1");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Goes through Close, so the FormClosing confirmation applies here too.
        /// </summary>
        private void ExittoolStripButton1_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void SupporttoolStripButton1_Click_1(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("IExplore.exe", @"http://messenger.providesupport.com/messenger/support-desk.html");
        }

        /// <summary>
        /// Shows Help.pdf through the WinForms Help class; a failure is logged, not shown.
        /// </summary>
        private void HelptoolStripButton1_Click_1(object sender, EventArgs e)
        {
            try
            {
                Help.ShowHelp(this, "Help.pdf", HelpNavigator.Index);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Function:: FrmBaterNumber->SupporttoolStripButton1_Click_1");
                m_objLogFile.Error("Message: " + ex.Message);
                m_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Asks before closing; No cancels the close and keeps the current step.
        /// </summary>
        private void FrmBaterNumber_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (Util.ShowAlert(MessageClass.Caption, "Are you sure, you want to close the application?", Choice.YESNO) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    try
                    {
                        // The assembly's simple name is passed to Util.FindAndKillProcess after
                        // the optional demo redirect.
                        string processName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                        // Only the demo build opens the vendor homepage on exit.
                        if (Util.IsFullVersion() == false)
                        {
                            Util.RedirectToQuarenorHomepage("http://www.vendor.example/");
                        }
                        Util.FindAndKillProcess(processName);
                    }
                    catch (Exception)
                    {
                        // If the redirect or the process lookup throws, the fallback opens
                        // strWebSite in the browser instead.
                        System.Diagnostics.Process.Start("IExplore.exe", strWebSite);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void BuytoolStripButton1_Click_1(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("IExplore.exe", @"http://www.vendor.example/pdf-watermark/order-now.html");
        }

        private void welCome1_SendHelpLinkEvent(object sender, PrinoVex.UIFramework.LinkEventArgs e)
        {
            HelptoolStripButton1_Click_1(sender, e);
        }

        #endregion Comman Events
        #region Non-Comman Events
        #endregion Non-Comman-Events
        #region Comman Variables

        /// <summary>
        /// Fallback address opened when the close-time steps throw.
        /// </summary>
        private string strWebSite;
        /// <summary>
        /// Licence label set to "DEMO" by the constructor in the demo build only.
        /// </summary>
        private string LicenseType;

        #endregion Comman Variables
        # region Non-Comman0 Variable
        #region User_Controls
        /// <summary>
        /// Step controls, created on the first visit and kept for back and forward moves until
        /// ReInitToNull disposes them.
        /// </summary>
        private SelectPDFUsrCntrl obj_SelectPDFCntrl;
        private TextOptionUserControl obj_TextOptionUserControl;
        private ImageOptionsUserControl obj_ImageOptionsUserControl;
        private OptionUserControl obj_OptonUsrCntrl;
        private SummaryUserCntrl obj_Summary;
        #endregion User_Controls

        #region other variables and Object

        private bool m_flagSelectPDFPrevious;
        private int m_intNumOfPages;
        /// <summary>
        /// The settings for the current run, filled step by step and handed to the summary for
        /// generation; Home replaces it with a new instance.
        /// </summary>
        private InfoClass m_objInfoClass;

        #endregion other variables and Object

        #endregion Non-Comman0 Variable


        /// <summary>
        /// Layout values read from the application config in the constructor and kept in static
        /// fields for the whole process; they are 0 when the keys are missing.
        /// </summary>
        public class PDFLayout
        {
            public  static  int BottomRightX;
            public static  int BottomHeight;
        }
    }
}
