/*
 * Drives the main watermark window end to end through its own controls and dialogs, using the Ui
 * helpers to click, answer dialogs and read private fields, and the Pdfs helpers to build inputs
 * and inspect written copies. Each test builds a fresh form with Start and then walks the wizard:
 * options page, file selection, text or image options, summary, then Generate, Preview or Print.
 * The constructor points the environment at a per-test folder and at the stubs folder, so programs
 * the window launches are found there and the browser log can be read back. Tests run one at a
 * time because they share process-wide state: environment variables, the config file,
 * Application.OpenForms and the static PDFLayout margins.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelriVel.PDF.Tools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDFWatermark.Tests
{
    /// <summary>The jobs of the main window, driven through its own controls.</summary>
    public class FrmBaterNumberTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own temporary
        /// folder for inputs, outputs and the browser log.
        /// </summary>
        readonly string folder = Pdfs.NewFolder();
        readonly string browserLog;
        FrmBaterNumber form;

        public FrmBaterNumberTests()
        {
            // The log sits in the test's own folder so Ui.Browsed sees only the pages opened
            // during this test.
            browserLog = Path.Combine(folder, "IExplore.log");
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", browserLog);
            // Walks up from the test binaries' folder until one holds a "stubs" folder; that
            // folder is put first on PATH so any program the window starts by name resolves there
            // before the system copy.
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
                stubs = Path.GetDirectoryName(stubs);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>
        /// The form is null when a test fails before Start, hence the check.
        /// </summary>
        public void Dispose()
        {
            if (form != null)
                form.Dispose();
        }

        /// <summary>
        /// Show alone does not run the pending window messages; DoEvents processes them so the
        /// start-up work has finished before the first click.
        /// </summary>
        FrmBaterNumber Start()
        {
            form = new FrmBaterNumber();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// BodyPanel hosts exactly one page of the wizard at a time; Single throws if it holds none
        /// or several, which also checks that rule.
        /// </summary>
        Control Shown
        {
            get { return Ui.Get<Panel>(form, "BodyPanel").Controls.Cast<Control>().Single(); }
        }

        /// <summary>
        /// Read from the form on every use rather than cached, because the form can replace or drop
        /// these pages, as the Home test shows for obj_Summary.
        /// </summary>
        SelectPDFUsrCntrl Select
        {
            get { return Ui.Get<SelectPDFUsrCntrl>(form, "obj_SelectPDFCntrl"); }
        }

        SummaryUserCntrl Summary
        {
            get { return Ui.Get<SummaryUserCntrl>(form, "obj_Summary"); }
        }

        string Pdf(string name, int pages)
        {
            return Pdfs.Make(Path.Combine(folder, name), pages);
        }

        string NewFolder(string name)
        {
            return Directory.CreateDirectory(Path.Combine(folder, name)).FullName;
        }

        /// <summary>
        /// Goes from the toolbar to the options page, picks text or image, then adds the files
        /// through the real file dialog, answered by Ui.Files, before moving to the options step.
        /// </summary>
        void StartWizard(bool image, params string[] files)
        {
            Ui.Click(form, "toolStrip_StampPDF");
            var option = Ui.Get<OptionUserControl>(form, "obj_OptonUsrCntrl");
            (image ? option.rbImageWatermark : option.rbTextWatermark).Checked = true;
            Ui.Click(option, "btnNext");
            Ui.Dialogs(() => Ui.Click(Select, "btnAddFile"), Ui.Files(files));
            Ui.Click(Select, "btnNext");
        }

        /// <summary>
        /// Sets the option controls directly; the colour is taken from the label's back colour, and
        /// the opacity spin box is private, so it is reached by name.
        /// </summary>
        TextOptionUserControl FillText(string text, string position, string destination)
        {
            var options = Ui.Get<TextOptionUserControl>(form, "obj_TextOptionUserControl");
            options.txtToWatermark.Text = text;
            options.numericUpDownFontSize.Value = 24;
            options.lblColour.BackColor = Color.Blue;
            Ui.Get<NumericUpDown>(options, "numericUpDownOpacity").Value = 40;
            options.cmbPosition.SelectedItem = position;
            options.txtDestinationPath.Text = destination;
            return options;
        }

        /// <summary>
        /// Column 2 of the summary grid holds each file's status, "Pending" before a run and "Done"
        /// after.
        /// </summary>
        string[] Statuses()
        {
            return Summary.SummaryDataGrid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value).ToArray();
        }

        /// <summary>
        /// Start blocks on the splash, so at least three seconds pass before it returns, and the
        /// splash must be gone by then. The title ends in "(Demo Version)" because
        /// LicenceServer.IsActivated returns false.
        /// </summary>
        [Fact]
        public void StartShowsTheSplashThenTheDemoWindowWithTheWelcomePage()
        {
            var watch = Stopwatch.StartNew();
            Start();
            Assert.True(watch.ElapsedMilliseconds >= 3000);
            Assert.False(Application.OpenForms.OfType<SplashForm>().Any());
            Assert.Equal("PrinoVex PDF Watermark - v1.0 (Demo Version)", form.Text);
            Assert.Same(Ui.Get<Control>(form, "welCome1"), Shown);
            Assert.True(Ui.Get<ToolStripButton>(form, "BuytoolStripButton1").Enabled);
        }

        /// <summary>
        /// Two files, of two pages and one page, go through a text run; the summary must echo every
        /// choice, including the opacity 40 shown as "40 %".
        /// </summary>
        [Fact]
        public void TextWatermarkRunStampsEveryCopyWithTheDemoNotice()
        {
            Start();
            string destination = NewFolder("out");
            StartWizard(false, Pdf("a.pdf", 2), Pdf("b.pdf", 1));
            var options = FillText("DRAFT", "Top Horizontal", destination);
            Ui.Click(options, "btnNext");

            Assert.Same(Summary, Shown);
            Assert.Equal("Text Watermark", Summary.lblSelectedOption.Text);
            Assert.Equal("DRAFT", Summary.lblText.Text);
            Assert.Equal("24", Summary.lblFontSize.Text);
            Assert.Equal(Color.Blue.ToArgb(), Summary.lblFontColor.BackColor.ToArgb());
            Assert.Equal("40 %", Summary.lblColorTransparancy.Text);
            Assert.Equal("2", Summary.lblPDFFileCount.Text);
            Assert.Equal("Top Horizontal", Summary.lblBatesPosition.Text);
            Assert.Equal(new[] { "Pending", "Pending" }, Statuses());

            Ui.Click(Summary, "btnGenerate");
            // Generate runs synchronously, so both rows are already "Done" when the click returns.
            Assert.Equal(new[] { "Done", "Done" }, Statuses());
            foreach (string copy in new[] { "a.pdf", "b.pdf" }.Select(f => Path.Combine(destination, f)))
            {
                Assert.All(Pdfs.Pages(copy), page =>
                {
                    // "0 0 1 rg" is the PDF fill colour operator for pure blue, and the demo
                    // notice is expected on every page next to the user's text.
                    Assert.Contains("(DRAFT)Tj", page);
                    Assert.Contains("0 0 1 rg", page);
                    Assert.Contains("(PrinoVex PDF Watermark Demo Version)Tj", page);
                });
                // An opacity of 40 on the spin box is expected to appear as a fill alpha of 0.4 in
                // page 1's graphics states.
                Assert.Contains(0.4f, Pdfs.Opacities(copy, 1));
            }
        }

        /// <summary>
        /// A 900 x 600 image placed at Center with scaling on is expected to be drawn one third of
        /// the A4 width wide: 595 / 3 ≈ 198.33, checked to two decimals.
        /// </summary>
        [Fact]
        public void ImageWatermarkRunPlacesTheScaledImageOnEveryCopy()
        {
            Start();
            string destination = NewFolder("out");
            StartWizard(true, Pdf("a.pdf", 2), Pdf("b.pdf", 1));
            var options = Ui.Get<ImageOptionsUserControl>(form, "obj_ImageOptionsUserControl");
            options.txtImagePath.Text = Pdfs.Png(Path.Combine(folder, "logo.png"), 900, 600);
            options.cmbPlacement.SelectedItem = "Center";
            options.chkBoxScaleImage.Checked = true;
            options.txtDestinationPath.Text = destination;
            Ui.Click(options, "btnNext");

            Assert.Equal("Image Watermark", Summary.lblSelectedOption.Text);
            Assert.NotNull(Summary.pnlImage.BackgroundImage);
            Assert.Equal("Center", Summary.lblBatesPosition.Text);
            Ui.Click(Summary, "btnGenerate");

            Assert.Equal(new[] { "Done", "Done" }, Statuses());
            foreach (string copy in new[] { "a.pdf", "b.pdf" }.Select(f => Path.Combine(destination, f)))
                Assert.All(Pdfs.Pages(copy), page =>
                {
                    Assert.Equal(595f / 3, Pdfs.Matrix(page, "cm")[0], 2);
                    Assert.Contains("(PrinoVex PDF Watermark Demo Version)Tj", page);
                });
        }

        /// <summary>
        /// The text page checks its fields in a fixed order (text, then position, then destination)
        /// and shows one alert per click for the first one missing; the page stays shown after
        /// each.
        /// </summary>
        [Fact]
        public void MissingChoicesAreAlertedAndTheWizardStaysOnItsStep()
        {
            Start();
            StartWizard(false, Pdf("a.pdf", 1));
            var text = Ui.Get<TextOptionUserControl>(form, "obj_TextOptionUserControl");
            Assert.Equal(new[] { "Please enter the watermark text." }, Ui.Dialogs(() => Ui.Click(text, "btnNext"), Ui.Reply(DialogResult.OK)));
            text.txtToWatermark.Text = "DRAFT";
            Assert.Equal(new[] { "Please select watermark position." }, Ui.Dialogs(() => Ui.Click(text, "btnNext"), Ui.Reply(DialogResult.OK)));
            text.cmbPosition.SelectedItem = "Left Vertical";
            Assert.Equal(new[] { "Please select the destination folder path." }, Ui.Dialogs(() => Ui.Click(text, "btnNext"), Ui.Reply(DialogResult.OK)));
            Assert.Same(text, Shown);

            // Home returns to the welcome page, so the image wizard can be started from the
            // beginning; it refuses Next while no image is chosen.
            Ui.Click(form, "HomeToolTip");
            StartWizard(true, Pdf("b.pdf", 1));
            var image = Ui.Get<ImageOptionsUserControl>(form, "obj_ImageOptionsUserControl");
            Assert.Equal(new[] { "Please select watermark image." }, Ui.Dialogs(() => Ui.Click(image, "btnNext"), Ui.Reply(DialogResult.OK)));
            Assert.Same(image, Shown);
        }

        /// <summary>
        /// Walks backwards and forwards through the wizard, checking that Remove All clears both
        /// the grid and the list behind it and disables Next until a file is added again.
        /// </summary>
        [Fact]
        public void PreviousRemoveAllPreviewPrintAndHomeMoveThroughTheWizard()
        {
            Start();
            string destination = NewFolder("out");
            string a = Pdf("a.pdf", 1);
            StartWizard(false, a);
            Ui.Click(Ui.Get<TextOptionUserControl>(form, "obj_TextOptionUserControl"), "btnPrevious");
            Assert.Same(Select, Shown);
            Ui.Click(Select, "btnRemoveAll");
            Assert.Equal(0, Select.dataGridViewPDFFiles.Rows.Count);
            Assert.Empty(Select.m_ArrayList);
            Assert.False(Ui.Get<Button>(Select, "btnNext").Enabled);
            Ui.Click(Select, "btnPrevious");
            Assert.Same(Ui.Get<OptionUserControl>(form, "obj_OptonUsrCntrl"), Shown);

            Ui.Click(Shown, "btnNext");
            Ui.Dialogs(() => Ui.Click(Select, "btnAddFile"), Ui.Files(a));
            Assert.True(Ui.Get<Button>(Select, "btnNext").Enabled);
            Ui.Click(Select, "btnNext");
            var options = FillText("DRAFT", "Bottom Left to Top Right", destination);
            Ui.Click(options, "btnNext");
            // Previous from the summary returns to the same options page instance, so the values
            // already entered survive the round trip.
            Ui.Click(Summary, "btnPrevious");
            Assert.Same(options, Shown);
            Ui.Click(options, "btnNext");
            Assert.Equal("1", Summary.lblPDFFileCount.Text);

            // Preview also writes the copy and marks the row "Done".
            Ui.Click(Summary, "btnPreview");
            Assert.Equal(new[] { "Done" }, Statuses());
            // The copy is deleted and the row reset to "Pending" so that the file found afterwards
            // can only have been written by Print.
            File.Delete(Path.Combine(destination, "a.pdf"));
            Summary.SummaryDataGrid.Rows[0].Cells[2].Value = "Pending";
            Ui.Click(Summary, "btnPrint");
            Assert.Equal(new[] { "Done" }, Statuses());
            Assert.Contains("(DRAFT)Tj", Pdfs.Pages(Path.Combine(destination, "a.pdf"))[0]);

            // Home drops the summary page entirely, and a restarted wizard begins with an empty
            // file grid.
            Ui.Click(form, "HomeToolTip");
            Assert.Same(Ui.Get<Control>(form, "welCome1"), Shown);
            Assert.Null(Ui.Get<SummaryUserCntrl>(form, "obj_Summary"));
            Ui.Click(form, "toolStrip_StampPDF");
            Ui.Click(Shown, "btnNext");
            Assert.Equal(0, Select.dataGridViewPDFFiles.Rows.Count);
        }

        /// <summary>
        /// Changing the margins in the layout window writes them to the program's app.config and
        /// moves the next text run.
        /// </summary>
        [Fact]
        public void LayoutMarginsMoveTheNextRunAndAreSavedForTheNextStart()
        {
            // The config file is shared by all tests, so its text is saved here and written back
            // in finally, whatever the outcome.
            string config = typeof(FrmBaterNumber).Assembly.Location + ".config";
            string saved = File.ReadAllText(config);
            try
            {
                Start();
                Ui.Click(form, "positionsToolStripMenuItem");
                var layout = Application.OpenForms.OfType<LayoutFrm>().Single();
                Ui.Get<NumericUpDown>(layout, "numBottomRightX").Value = 30;
                Ui.Get<NumericUpDown>(layout, "numBottomHeight").Value = 50;
                Ui.Click(layout, "btnOK");

                var settings = ConfigurationManager.OpenExeConfiguration(typeof(FrmBaterNumber).Assembly.Location).AppSettings.Settings;
                Assert.Equal("30", settings["BottomRightX"].Value);
                Assert.Equal("50", settings["BottomHeight"].Value);

                string destination = NewFolder("out");
                StartWizard(false, Pdf("a.pdf", 1));
                Ui.Click(FillText("DRAFT", "Top Horizontal", destination), "btnNext");
                Ui.Click(Summary, "btnGenerate");
                string page = Pdfs.Pages(Path.Combine(destination, "a.pdf"))[0];
                // With a 24-point font and a bottom-height margin of 50, Top Horizontal is
                // expected at y = 842 - (24 + 10) - 50 = 758. The search starts 60 characters
                // before the user's text so that Matrix finds the Tm of that text rather than an
                // earlier one.
                Assert.Equal(842 - (24 + 10) - 50, Pdfs.Matrix(page.Substring(page.IndexOf("(DRAFT)") - 60), "Tm")[5]);
            }
            finally
            {
                File.WriteAllText(config, saved);
                // PDFLayout is static and lives for the whole test process, so its margins are
                // reset to 0 for the tests that follow.
                FrmBaterNumber.PDFLayout.BottomRightX = FrmBaterNumber.PDFLayout.BottomHeight = 0;
            }
        }

        [Fact]
        public void HelpMenuAndToolbarReachTheAboutBoxTheLicenceServerAndTheBrowser()
        {
            Start();
            // The about box is not a message box, so Ui.Said joins its title and control texts
            // with "|", which is why it starts with "About Us|".
            var about = Ui.Dialogs(() => Ui.Click(form, "aboutUsToolStripMenuItem"), Ui.Reply(DialogResult.OK));
            Assert.Contains("http://www.vendor.example/", about.Single());
            Assert.StartsWith("About Us|", about.Single());

            // The first dialog takes the key typed by Ui.Type; the second, index 1, reports the
            // refusal, since LicenceServer.Activate always returns false, and the title keeps its
            // demo suffix.
            var activation = Ui.Dialogs(() => Ui.Click(form, "activateProductToolStripMenuItem"), Ui.Type("ABCD-1234-EFGH"), Ui.Reply(DialogResult.OK));
            Assert.Equal("The licence server refused this activation key.", activation[1]);
            Assert.EndsWith("(Demo Version)", form.Text);

            Ui.Click(form, "helpToolStripMenuItem");
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.pdf")));

            foreach (string item in new[] { "viewBlogToolStripMenuItem", "viewWebsiteToolStripMenuItem", "pDFUnlockerToolStripMenuItem",
                                            "pDFSplitMergeToolStripMenuItem", "BuytoolStripButton1", "SupporttoolStripButton1" })
                Ui.Click(form, item);
            // The six clicks each open a page in the browser; the launches need not finish in
            // click order, so both lists are sorted before comparing.
            Assert.Equal(new[] { "http://blog.vendor.example/", "http://www.vendor.example/", "http://www.tools-site.example/",
                                 "http://www.tools-site.example/split-merge.html", "http://www.vendor.example/pdf-watermark/order-now.html",
                                 "http://messenger.providesupport.com/messenger/support-desk.html" }.OrderBy(line => line),
                         Ui.Browsed(browserLog, 6).OrderBy(line => line));
        }

        /// <summary>
        /// Both exit commands ask first, and No leaves the window open. Closing the form directly
        /// asks the same question, and Yes hides it and opens exactly one browser page.
        /// </summary>
        [Fact]
        public void ExitAsksFirstAndYesOpensTheHomepageAndCloses()
        {
            Start();
            Assert.Equal(new[] { "Are you sure, you want to close the application?" },
                         Ui.Dialogs(() => Ui.Click(form, "exitToolStripMenuItem"), Ui.Reply(DialogResult.No)));
            Ui.Dialogs(() => Ui.Click(form, "ExittoolStripButton1"), Ui.Reply(DialogResult.No));
            Assert.True(form.Visible);

            Ui.Dialogs(() => form.Close(), Ui.Reply(DialogResult.Yes));
            Assert.False(form.Visible);
            Assert.Equal(new[] { "http://www.vendor.example/" }, Ui.Browsed(browserLog, 1));
        }
    }
}
