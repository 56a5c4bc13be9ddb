using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    public enum Choice { OK, YESNO }

    /// <summary>
    /// Dialogs, licence checks and process helpers shared by the PrinoVex tools.
    /// </summary>
    public static class Util
    {
        public static DialogResult ShowAlert(string p_caption, string p_message, Choice p_choice)
        {
            return MessageBox.Show(p_message, p_caption, p_choice == Choice.YESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK);
        }

        /// <summary>
        /// The licence check: only the licence server can report this copy as activated.
        /// </summary>
        public static bool IsFullVersion()
        {
            return LicenceServer.IsActivated();
        }

        /// <summary>
        /// Asks for an activation key and sends it to the licence server; the answer is shown in an
        /// alert. Cancelling the dialog sends nothing.
        /// </summary>
        public static void ActivateProduct(string p_caption)
        {
            TextBox txtKey = new TextBox();
            txtKey.SetBounds(12, 32, 300, 20);
            using (Form frmKey = NewDialog(p_caption, "Enter the activation key:", txtKey))
            {
                if (frmKey.ShowDialog() != DialogResult.OK)
                    return;
            }
            if (LicenceServer.Activate(txtKey.Text))
                ShowAlert(p_caption, "The product is activated.", Choice.OK);
            else
                ShowAlert(p_caption, "The licence server refused this activation key.", Choice.OK);
        }

        public static void ShowAboutUs(string p_productName, string p_version, string p_website)
        {
            Label lblWebsite = new Label();
            lblWebsite.SetBounds(12, 32, 300, 20);
            lblWebsite.Text = p_website;
            using (Form frmAbout = NewDialog("About Us", p_productName + " - Version " + p_version, lblWebsite))
            {
                frmAbout.ShowDialog();
            }
        }

        public static void RedirectToQuarenorHomepage(string p_url)
        {
            Process.Start("IExplore.exe", p_url);
        }

        public static void FindAndKillProcess(string p_processName)
        {
            foreach (Process process in Process.GetProcessesByName(p_processName))
            {
                process.Kill();
            }
        }

        /// <summary>
        /// A small fixed dialog: a heading, one control under it, and OK and Cancel buttons.
        /// </summary>
        private static Form NewDialog(string p_caption, string p_heading, Control p_control)
        {
            Form frmDialog = new Form();
            frmDialog.Text = p_caption;
            frmDialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            frmDialog.StartPosition = FormStartPosition.CenterParent;
            frmDialog.MaximizeBox = false;
            frmDialog.MinimizeBox = false;
            frmDialog.ClientSize = new Size(324, 96);
            Label lblHeading = new Label();
            lblHeading.SetBounds(12, 9, 300, 20);
            lblHeading.Text = p_heading;
            Button btnOK = new Button();
            btnOK.SetBounds(156, 62, 75, 23);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            Button btnCancel = new Button();
            btnCancel.SetBounds(237, 62, 75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            frmDialog.Controls.AddRange(new Control[] { lblHeading, p_control, btnOK, btnCancel });
            frmDialog.AcceptButton = btnOK;
            frmDialog.CancelButton = btnCancel;
            return frmDialog;
        }
    }
}
