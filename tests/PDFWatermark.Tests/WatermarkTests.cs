/*
 * Calls the watermark engine directly, without the window, on generated PDFs and checks what it
 * writes: operators and matrices in each page's content stream, the graphics-state opacity and the
 * boolean result. Each test builds its own inputs and output paths in a fresh folder; the margins
 * set with setXY carry into the engine's later calls. The return value is the engine's success
 * flag, except for the image call on a missing file, which throws.
 */
using System;
using System.IO;
using System.Linq;
using log4net;
using PrinoVex.Migration.PDFWatermark;
using Xunit;
using Color = System.Drawing.Color;

namespace PDFWatermark.Tests
{
    public class WatermarkTests
    {
        /// <summary>
        /// One logger is shared by every call, since each engine method takes it as an argument.
        /// </summary>
        static readonly ILog Log = LogManager.GetLogger(typeof(WatermarkTests));
        readonly string folder = Pdfs.NewFolder();

        /// <summary>
        /// A random file name per call keeps inputs apart even when a test makes several.
        /// </summary>
        string In(int pages, string ownerPassword = null)
        {
            return Pdfs.Make(Path.Combine(folder, "in-" + Path.GetRandomFileName() + ".pdf"), pages, ownerPassword);
        }

        /// <summary>
        /// Only a path is made; the file itself is created by the engine, or beforehand by a test
        /// that needs an old copy there.
        /// </summary>
        string Out()
        {
            return Path.Combine(folder, "out-" + Path.GetRandomFileName() + ".pdf");
        }

        [Fact]
        public void TextIsStampedOnEveryPageOfTheCopyInItsColourAndOpacity()
        {
            string copy = Out();
            // A three-page input is stamped in red at 0.4 opacity; "1 0 0 rg" is the PDF fill
            // operator for pure red, and the opacity is checked on the last page to show it
            // reaches the end.
            Assert.True(new watermark().addWatermarkTextPDF(In(3), copy, "CONFIDENTIAL", 30, Color.Red, "Middle Horizontal", 0.4f, null, Log));

            string[] pages = Pdfs.Pages(copy);
            Assert.Equal(3, pages.Length);
            Assert.All(pages, page => Assert.Contains("(CONFIDENTIAL)Tj", page));
            Assert.All(pages, page => Assert.Contains("1 0 0 rg", page));
            Assert.Contains(0.4f, Pdfs.Opacities(copy, 3));
        }

        [Fact]
        public void TextPositionsUseTheMarginsAndAnUnknownNameIsCentred()
        {
            var engine = new watermark();
            engine.setXY(30, 50);
            string top = Out(), bottom = Out(), middle = Out(), unknown = Out();
            // The lower-case "top horizontal" is still treated as the top position, so the name is
            // matched without regard to case.
            Assert.True(engine.addWatermarkTextPDF(In(1), top, "W", 20, Color.Black, "top horizontal", 1f, null, Log));
            Assert.True(engine.addWatermarkTextPDF(In(1), bottom, "W", 20, Color.Black, "Bottom Horizontal", 1f, null, Log));
            Assert.True(engine.addWatermarkTextPDF(In(1), middle, "W", 20, Color.Black, "Middle Horizontal", 1f, null, Log));
            Assert.True(engine.addWatermarkTextPDF(In(1), unknown, "W", 20, Color.Black, "Somewhere", 1f, null, Log));

            // With a 20-point font and margins (30, 50), the top line is expected at y = 842 - (20
            // + 10) - 50 = 762, the bottom line at 10 + 50 = 60 and the middle at 421, half the A4
            // height.
            Assert.Equal(842 - (20 + 10) - 50, Pdfs.Matrix(Pdfs.Pages(top)[0], "Tm")[5]);
            Assert.Equal(10 + 50, Pdfs.Matrix(Pdfs.Pages(bottom)[0], "Tm")[5]);
            Assert.Equal(421, Pdfs.Matrix(Pdfs.Pages(middle)[0], "Tm")[5]);
            // A position name the engine does not know gets exactly the middle matrix.
            Assert.Equal(Pdfs.Matrix(Pdfs.Pages(middle)[0], "Tm"), Pdfs.Matrix(Pdfs.Pages(unknown)[0], "Tm"));
        }

        [Fact]
        public void ImageIsPlacedOnEveryPageInsideTheMargins()
        {
            var engine = new watermark();
            engine.setXY(15, 25);
            string copy = Out();
            string image = Pdfs.Png(Path.Combine(folder, "mark.png"), 60, 40);
            // A 60 x 40 image at Bottom Right without scaling keeps its size and sits at x = 595 -
            // 60 - 15 = 520, y = 25 with margins (15, 25); " Do" is the operator that draws it.
            Assert.True(engine.addWatermarkImage(In(2), copy, image, "Bottom Right", 0.5f, false, Log));

            string[] pages = Pdfs.Pages(copy);
            Assert.Equal(2, pages.Length);
            Assert.All(pages, page => Assert.Equal(new float[] { 60, 0, 0, 40, 595 - 60 - 15, 25 }, Pdfs.Matrix(page, "cm")));
            Assert.All(pages, page => Assert.Contains(" Do", page));
        }

        [Fact]
        public void LargeImagesShrinkToAThirdOfThePageOnlyWhenScaledToFit()
        {
            string image = Pdfs.Png(Path.Combine(folder, "large.png"), 900, 600);
            string scaled = Out(), unscaled = Out();
            // A 900 x 600 image is expected to be drawn 198.33 wide (595 / 3) when scaled to fit,
            // and 595 wide, the full page width, when not.
            Assert.True(new watermark().addWatermarkImage(In(1), scaled, image, "Center", 1f, true, Log));
            Assert.True(new watermark().addWatermarkImage(In(1), unscaled, image, "Center", 1f, false, Log));

            Assert.Equal(595f / 3, Pdfs.Matrix(Pdfs.Pages(scaled)[0], "cm")[0], 2);
            Assert.Equal(595f, Pdfs.Matrix(Pdfs.Pages(unscaled)[0], "cm")[0], 2);
        }

        [Fact]
        public void DemoNoticeWritesBothLinesOnEveryPage()
        {
            string copy = Out();
            Assert.True(new watermark().addDemoWatermark(In(2), copy, null, Log));

            Assert.All(Pdfs.Pages(copy), page =>
            {
                Assert.Contains("(PrinoVex PDF Watermark Demo Version)Tj", page);
                Assert.Contains("(For Full Version Visit: http://www.pdf-tools-vendor.example/pdf-watermark)Tj", page);
            });
        }

        [Fact]
        public void OwnerPasswordProtectedPdfIsStampedOnlyWithThatPassword()
        {
            // The input carries only an owner password. Stamping fails without it, with a wrong
            // one and with an empty one for the demo notice, and works only with "owner"; the copy
            // then opens with that password.
            string locked = In(1, "owner");
            var engine = new watermark();
            Assert.False(engine.addWatermarkTextPDF(locked, Out(), "W", 20, Color.Black, "Middle Horizontal", 1f, null, Log));
            Assert.False(engine.addWatermarkTextPDF(locked, Out(), "W", 20, Color.Black, "Middle Horizontal", 1f, "wrong", Log));
            Assert.False(engine.addDemoWatermark(locked, Out(), "", Log));

            string copy = Out();
            Assert.True(engine.addWatermarkTextPDF(locked, copy, "W", 20, Color.Black, "Middle Horizontal", 1f, "owner", Log));
            Assert.Contains("(W)Tj", Pdfs.Pages(copy, "owner")[0]);
        }

        [Fact]
        public void ALargerOldCopyIsReplacedWhole()
        {
            // Both outputs already exist as 20-page files; after stamping one-page inputs they
            // hold a single page, so the old file is replaced and not partly overwritten.
            string text = Pdfs.Make(Out(), 20), demo = Pdfs.Make(Out(), 20);
            Assert.True(new watermark().addWatermarkTextPDF(In(1), text, "W", 20, Color.Black, "Middle Horizontal", 1f, null, Log));
            Assert.True(new watermark().addDemoWatermark(In(1), demo, null, Log));

            Assert.Single(Pdfs.Pages(text));
            Assert.Single(Pdfs.Pages(demo));
        }

        [Fact]
        public void AFailureWhileStampingTextIsFalse()
        {
            // A null position makes the text call fail, and the engine reports that as false
            // rather than throwing.
            Assert.False(new watermark().addWatermarkTextPDF(In(1), Out(), "W", 20, Color.Black, null, 1f, null, Log));
        }

        [Fact]
        public void MissingInputIsFalseForTextAndThrowsForImage()
        {
            // The same missing input path gives false from the text call but lets an exception
            // escape from the image call.
            string missing = Path.Combine(folder, "missing.pdf");
            string image = Pdfs.Png(Path.Combine(folder, "mark.png"), 10, 10);
            Assert.False(new watermark().addWatermarkTextPDF(missing, Out(), "W", 20, Color.Black, "Middle Horizontal", 1f, null, Log));
            Assert.ThrowsAny<Exception>(() => new watermark().addWatermarkImage(missing, Out(), image, "Center", 1f, false, Log));
        }
    }
}
