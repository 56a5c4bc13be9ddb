/*
 * Builds the inputs the tests need with iTextSharp and System.Drawing, namely temporary folders,
 * A4 PDFs and solid PNGs, and reads written PDFs back as text. Pages gives each page's content
 * stream so tests can look for operators such as Tj, rg, cm and Do; Matrix pulls the numbers in
 * front of one of those operators, and Opacities reads the fill alpha of a page's graphics states.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace PDFWatermark.Tests
{
    /// <summary>Makes the test PDFs and images at run time and reads written PDFs back.</summary>
    static class Pdfs
    {
        public static string NewFolder()
        {
            // A random name under the system temp folder keeps each test's files apart from every
            // other test instance.
            string folder = Path.Combine(Path.GetTempPath(), "pdfwm-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>An A4 PDF (595 x 842) of the given number of pages, optionally with an owner password only.</summary>
        public static string Make(string path, int pages, string ownerPassword = null)
        {
            // FileMode.Create truncates an existing file, so a path can be reused.
            using (var stream = new FileStream(path, FileMode.Create))
            {
                var document = new Document(PageSize.A4);
                var writer = PdfWriter.GetInstance(document, stream);
                // Encrypting with a null user password and only an owner password gives a file
                // that carries printing permission only, used to test stamping with and without
                // that password.
                if (ownerPassword != null)
                    writer.SetEncryption(null, Encoding.ASCII.GetBytes(ownerPassword), PdfWriter.ALLOW_PRINTING, PdfWriter.STANDARD_ENCRYPTION_128);
                document.Open();
                for (int i = 1; i <= pages; i++)
                {
                    // Each page gets a short paragraph so it has content of its own.
                    document.NewPage();
                    document.Add(new Paragraph("page " + i));
                }
                document.Close();
            }
            return path;
        }

        public static string Png(string path, int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(System.Drawing.Color.Green);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>The content stream of every page, as text.</summary>
        public static string[] Pages(string path, string password = null)
        {
            // The reader is closed in finally so the file is not left locked for later deletes or
            // overwrites.
            var reader = password == null ? new PdfReader(path) : new PdfReader(path, Encoding.ASCII.GetBytes(password));
            try
            {
                // Pages are numbered from 1 in iTextSharp; code page 28591 is a single-byte
                // encoding, so every byte of the stream becomes exactly one character and
                // operators can be matched as text.
                return Enumerable.Range(1, reader.NumberOfPages)
                    .Select(i => Encoding.GetEncoding(28591).GetString(reader.GetPageContent(i))).ToArray();
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>The six numbers before the first Tm (text matrix) or cm (image placement) of a page.</summary>
        public static float[] Matrix(string page, string op)
        {
            // Six whitespace-separated, possibly negative, numbers followed by the operator; \b
            // stops "Tm" or "cm" from matching the start of a longer token. Only the first match
            // counts.
            Match match = Regex.Match(page, @"((?:-?[\d.]+\s+){6})" + op + @"\b");
            Assert.True(match.Success, op + " not found in: " + page);
            // A null separator array splits on any whitespace, and the invariant culture keeps "."
            // as the decimal point whatever the machine's locale.
            return match.Groups[1].Value.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>The fill opacities (ca) of the graphics states a page's resources hold.</summary>
        public static float[] Opacities(string path, int page)
        {
            var reader = new PdfReader(path);
            try
            {
                // The ExtGState entry of the page's resources maps names to graphics-state
                // dictionaries; each may be an indirect reference, so GetPdfObject resolves it
                // before reading "ca", the fill opacity.
                var states = (PdfDictionary)PdfReader.GetPdfObject(reader.GetPageN(page).GetAsDict(PdfName.Resources).Get(PdfName.Extgstate));
                return states.Keys
                    .Select(key => ((PdfNumber)((PdfDictionary)PdfReader.GetPdfObject(states.Get(key))).Get(new PdfName("ca"))).FloatValue).ToArray();
            }
            finally
            {
                reader.Close();
            }
        }
    }
}
