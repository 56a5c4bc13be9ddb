/*
 * Shows a borderless 500 by 300 window, centred on the screen and kept off the taskbar, whose
 * client area is filled by a stretched resource image.
 */
using System.Windows.Forms;

namespace SelriVel.PDF.Tools
{
    /// <summary>
    /// The borderless start-up picture, centred on the screen while the main window loads.
    /// </summary>
    public class SplashForm : System.Windows.Forms.Form
    {
        public SplashForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // SplashForm
            this.BackgroundImage = SelriVel.PDF.Tools.Properties.Resources.spalsh_pdf_watermark;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
