/*
 * Stamps a watermark onto every page of a PDF with iTextSharp, either as a fixed two-line demo
 * banner, as caller-supplied text or as an image, and writes the result to a new file. Each method
 * reads the source with PdfReader, writes a copy through PdfStamper and draws on each page's
 * over-content layer. Each method returns true on success and false on failure, and logs
 * unexpected exceptions to the given log4net logger. The X_Position and Y_Position offsets are
 * shared by all three methods and are set beforehand through setXY. InfoClass carries the settings
 * of one watermark job.
 */
using System;
using System.Drawing;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using log4net;
using Rectangle = iTextSharp.text.Rectangle;

namespace PrinoVex.Migration.PDFWatermark
{
    /// <summary>
    /// Holds the settings of one watermark job. The constructor sets both mode flags to false,
    /// every path and text to null and the file list to empty, while the colours, font size and
    /// rotation keep their type defaults.
    /// </summary>
    internal class InfoClass
    {
        internal bool rbTextWatermark;
        internal bool rbImageWatermark;

        internal ArrayList m_ArrayListImportFilePaths;
        internal string m_ExportPath;
        internal bool m_rbRemoveEncryption;
        internal string m_WatermarkPosition;
        internal bool m_addBorder;
        internal Color m_borderColor;
        internal string m_WatermarkText;
        internal int m_FontSize;
        internal Color m_Color;
        internal string m_WatermarkRotation;
        internal string m_WatermarkImage;
        internal int m_ColorOpacityPercentage;
        internal bool m_scaleToFit;

        public InfoClass()
        {
            rbTextWatermark = false;
            rbImageWatermark = false;
            m_addBorder = false;
            m_ArrayListImportFilePaths = new ArrayList();
            m_ExportPath = null;
            m_rbRemoveEncryption = false;
            m_WatermarkPosition = null;
            m_WatermarkText = null;
            m_WatermarkImage = null;
            m_ColorOpacityPercentage = -1;
            m_scaleToFit = false;
        }
    }

    public class watermark
    {
        #region DECLARATIONS
        private static int m_maximum;
        #endregion

        /// <summary>
        /// Offsets in PDF points, measured inward from the page edge that a placement anchors to.
        /// They stay zero until setXY is called, and the centred cases ignore them.
        /// </summary>
        private int X_Position;
        private int Y_Position;

        public void setXY(int p_X, int p_Y)
        {
            X_Position = p_X;
            Y_Position = p_Y;
        }

        #region addDemoWatermark
        /// <summary>
        /// Opens the source and, if it lacks full permissions, reopens it with the owner password,
        /// returning false when none is given. It then draws two blue text lines at the top-left of
        /// every page, each over a white box.
        /// </summary>
        public bool addDemoWatermark(string p_oldfileName, string p_newFile, string p_pdfOwnerPassword, ILog p_objLogFile)
        {
            // The output file is created, and any existing file truncated, before the source is
            // opened, so a file exists at p_newFile even when the method returns false.
            FileStream newFile = new FileStream(p_newFile, FileMode.Create);
            string DemoString = "PrinoVex PDF Watermark Demo Version";
            string DemoString2 = "For Full Version Visit: http://www.pdf-tools-vendor.example/pdf-watermark";
            try
            {
                PdfReader reader;
                reader = new PdfReader(p_oldfileName);
                if (reader.IsOpenedWithFullPermissions == false)
                {
                    try
                    {
                        //we don't have the owner password so we can't modify the doc
                        if (p_pdfOwnerPassword == null || p_pdfOwnerPassword == "")
                            return false;
                        // The owner password is turned into ASCII bytes, and reopening with it
                        // grants the permissions the stamper needs. A wrong password throws inside
                        // this inner try, so the method returns false.
                        reader = new PdfReader(p_oldfileName, System.Text.ASCIIEncoding.ASCII.GetBytes(p_pdfOwnerPassword));
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
                // The stamper copies the reader's pages into newFile, and the document is only
                // complete once the stamper is closed.
                PdfStamper stamper = new PdfStamper(reader, newFile);
                PdfContentByte cb = null;
                int Fontsize = 10;
                double angle = 0;

                // PDF page numbers are 1-based, so the loop runs from 1 to NumberOfPages
                // inclusive.
                for (int i = 1; i <= reader.NumberOfPages; i++)//iterate through all the pages
                {
                    //get great details regarding size, rotation etc.
                    Rectangle rect = reader.GetPageSizeWithRotation(i);
                    // The over-content layer is painted after the page's existing content, so the
                    // banner lies on top of it.
                    cb = stamper.GetOverContent(i);
                    float y = rect.Height;
                    cb.SetFontAndSize(BaseFont.CreateFont("Helvetica", BaseFont.CP1252, false), Fontsize);
                    cb.SetColorFill(BaseColor.Blue);
                    cb.BeginText();
                    //this is done based on what user has requested
                    float xpos = 0;
                    float ypos = 0;
                    // The first baseline sits one font size below the top edge, lowered further by
                    // Y_Position. On a 792-point-high page with Y_Position 0, the first line lands
                    // at 782 and the second, one font size lower, at 772.
                    ypos = y - Fontsize - Y_Position;
                    // The box width is estimated at 5.2 points per character, so the 35-character
                    // first line gets a box 182 points wide. Vertically the box runs from the page
                    // top to 2 points below the first baseline.
                    Rectangle rec = new Rectangle(xpos, y, (float)(DemoString.Length * 5.2), ypos - 2);
                    rec.BackgroundColor = BaseColor.White;
                    cb.Rectangle(rec);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, DemoString, xpos, ypos, (int)angle);

                    // The second box uses a narrower 4.6 points per character and runs from the
                    // first baseline down to 25 points below the top, which is 767 on a 792-point
                    // page.
                    Rectangle rec1 = new Rectangle(xpos, ypos, (float)(DemoString2.Length * 4.6), y - Fontsize * 2 - 5);
                    rec1.BackgroundColor = BaseColor.White;
                    cb.Rectangle(rec1);
                    cb.ShowTextAligned(Element.ALIGN_LEFT, DemoString2, xpos, ypos - Fontsize, (int)angle);
                    cb.EndText();
                    cb = null;
                }
                stamper.Close();
                newFile.Close();
                return true;
            }
            catch (iTextSharp.text.pdf.BadPasswordException ex)
            {
                return false;
            }
            catch (Exception ex)
            {
                p_objLogFile.Error("Function:: SinglePDF -> addWatermarkTextPDF()");
                p_objLogFile.Error("Message: " + ex.Message);
                p_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
                return false;
            }
            finally
            {
                newFile.Close();
            }
        }
        #endregion

        #region addWatermarkTextPDF
        /// <summary>
        /// Draws p_strWatermarkText centred on a point that depends on the named position, rotated
        /// and with the given fill opacity, on every page. It handles owner passwords the same way
        /// the demo method does.
        /// </summary>
        public bool addWatermarkTextPDF(string p_oldfileName, string p_newFile, string p_strWatermarkText, int p_fontSize, Color p_fontColor, string p_strWatermarkPosition, float p_colorOpacity,
                                        string p_pdfOwnerPassword, ILog p_objLogFile)
        {
            FileStream newFile = new FileStream(p_newFile, FileMode.Create);
            PdfStamper stamper = null;

            try
            {
                PdfReader reader;
                reader = new PdfReader(p_oldfileName);
                if (reader.IsOpenedWithFullPermissions == false)
                {
                    try
                    {
                        //we don't have the owner password so we can't modify the doc
                        if (p_pdfOwnerPassword == null || p_pdfOwnerPassword == "")
                            return false;
                        reader = new PdfReader(p_oldfileName, System.Text.ASCIIEncoding.ASCII.GetBytes(p_pdfOwnerPassword));
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
                stamper = new PdfStamper(reader, newFile);
                PdfContentByte cb = null;
                double angle;

                for (int i = 1; i <= reader.NumberOfPages; i++)//iterate through all the pages
                {
                    //get great details regarding size, rotation etc.
                    Rectangle rect = reader.GetPageSizeWithRotation(i);
                    cb = stamper.GetOverContent(i);
                    // The font size in points also feeds the edge margins of the horizontal and
                    // vertical positions below.
                    cb.SetFontAndSize(BaseFont.CreateFont("Helvetica-Bold", BaseFont.CP1252, false), p_fontSize);
                    PdfGState gs = new PdfGState();
                    // PDF fill opacity runs from 0 (invisible) to 1 (opaque), and p_colorOpacity
                    // is passed through unscaled, so it must already be a fraction in that range.
                    gs.FillOpacity = p_colorOpacity;
                    cb.SetGState(gs);
                    cb.SetRgbColorFill(p_fontColor.R, p_fontColor.G, p_fontColor.B);
                    cb.BeginText();

                    float x = rect.Width;
                    float y = rect.Height;
                    float xpos = 0;
                    float ypos = 0;

                    // Matching is case-insensitive, and any unrecognised name falls to the centred
                    // default. A null position throws here, and the general catch logs it and
                    // returns false.
                    switch (p_strWatermarkPosition.ToUpper())
                    {

                        case "TOP HORIZONTAL":
                            angle = 0;
                            xpos = (rect.Width / 2);
                            // The baseline sits the font size plus 10 points below the top, minus
                            // Y_Position: 792 - (20 + 10) - 0 = 762 for a 20-point font.
                            ypos = y - (p_fontSize+10) - Y_Position;
                            break;
                        case "BOTTOM HORIZONTAL":
                            angle = 0;
                            xpos = x / 2;
                            ypos = 10 +Y_Position;
                            break;
                        case "MIDDLE HORIZONTAL":
                            angle = 0;
                            xpos = x / 2;
                            ypos = y / 2;
                            break;
                        case "RIGHT VERTICAL":
                            angle = 270;
                            // At 270 degrees the text reads top to bottom. On a 612-point-wide
                            // page with a 20-point font and X_Position 0, the baseline is at 612 -
                            // 30 = 582.
                            xpos = x - (p_fontSize+10) - X_Position;
                            ypos = y / 2;
                            break;
                        case "LEFT VERTICAL":
                            angle = 90;
                            // At 90 degrees the text reads bottom to top. The margin is 10 plus
                            // the font size plus 10, so a 20-point font gives 40 when X_Position
                            // is 0.
                            xpos = 10 + (p_fontSize+10) + X_Position;                
                            ypos = y / 2;
                            break;
                        case "TOP LEFT TO BOTTOM RIGHT":
                            // The angle follows the page diagonal. On a 612 by 792 page,
                            // Atan2(792, 612) is about 0.913 radians, or 52.3 degrees, and
                            // negating it gives -52.3 so the text falls from top-left to
                            // bottom-right.
                            double r1 = Math.Atan2(y, x);
                            angle = (-(r1) * 180) / Math.PI;
                            xpos = x / 2;
                            ypos = y / 2;
                            break;
                        case "BOTTOM LEFT TO TOP RIGHT":
                            xpos = x / 2;
                            ypos = y / 2;
                            double r = Math.Atan2(y, x);
                            // The same diagonal angle is used without negation, so the text rises
                            // from bottom-left to top-right.
                            angle = (r * 180) / Math.PI;
                            break;
                        default:
                            angle = 0;
                            xpos = x / 2;
                            ypos = y / 2;
                            break;

                    }
                    // With ALIGN_CENTER, (xpos, ypos) is the midpoint of the text baseline, and
                    // the rotation turns the text about that point.
                    cb.ShowTextAligned(Element.ALIGN_CENTER, p_strWatermarkText, xpos, ypos, (float)angle);
                    cb.EndText();
                    cb = null;

                }

                stamper.Close();
                newFile.Close();
                return true;
            }
            catch (iTextSharp.text.pdf.BadPasswordException ex)
            {
                return false;
            }
            catch (Exception ex)
            {
                p_objLogFile.Error("Function:: SinglePDF -> addWatermarkTextPDF()");
                p_objLogFile.Error("Message: " + ex.Message);
                p_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
                return false;
            }
            finally
            {
                if (stamper != null)
                    stamper.Close();
                newFile.Close();
            }

        }
        #endregion

        #region addWatermarkImage
        /// <summary>
        /// Places one image at a named position with the given opacity on every page. It does no
        /// owner-password handling, and the reader is created before the try block, so an exception
        /// while opening the source reaches the caller instead of returning false.
        /// </summary>
        public bool addWatermarkImage(string p_oldfileName, string p_newFile, string p_strWatermarkImage, string p_strWatermarkPosition, float p_imageOpacity, bool p_scaleTofit,
                                      ILog p_objLogFile)
        {
            PdfReader reader = new PdfReader(p_oldfileName);
            PdfStamper stamper = null;
            FileStream newFile = null;
            try
            {
                if (reader != null)
                {
                    // Only the first page's size is read, and the position computed from it is
                    // reused on every page.
                    Rectangle rect = reader.GetPageSizeWithRotation(1);

                    // FileMode.Create truncates any existing output, as in the text methods.
                    stamper = new PdfStamper(reader, newFile = new FileStream(p_newFile, FileMode.Create));
                    PdfContentByte cb;
                    // Creating watermark image.
                    iTextSharp.text.Image jpg = iTextSharp.text.Image.GetInstance(p_strWatermarkImage);
                    if (p_scaleTofit)
                    {
                        // In scale-to-fit mode the image is shrunk to at most one third of the
                        // page in each direction, keeping its aspect ratio. A 400 by 300 image on
                        // a 612 by 792 page gets bounds of 204 by 264, and the factor min(0.51,
                        // 0.88) = 0.51 gives a 204 by 153 image.
                        if (jpg.Width > rect.Width / 3 || jpg.Height > rect.Height / 3)
                        {
                            jpg.ScaleToFit(rect.Width / 3, rect.Height / 3);
                        }
                    }
                    else
                    {
                        // Otherwise the image is shrunk only when it exceeds the page, and a
                        // smaller image keeps its native size.
                        if (jpg.Width > rect.Width || jpg.Height > rect.Height)
                        {
                            jpg.ScaleToFit(rect.Width, rect.Height);
                        }
                    }
                    float xpos = 0; float ypos = 0;

                    float w = rect.Width;
                    float h = rect.Height;

                    // Every placement uses the scaled size, so offsets stay correct after
                    // shrinking. Names are matched case-insensitively, and an unknown name centres
                    // the image.
                    switch (p_strWatermarkPosition.ToUpper())
                    {
                        case "TOP LEFT":
                            xpos = X_Position;
                            // The image's top edge sits Y_Position below the page top: 792 - 153 -
                            // 0 = 639 for a 153-point-high image.
                            ypos = h - jpg.ScaledHeight-Y_Position;
                            break;
                        case "TOP MIDDLE":
                            xpos = (w - jpg.ScaledWidth) / 2;
                            ypos = h - jpg.ScaledHeight - Y_Position;
                            break;
                        case "TOP RIGHT":
                            xpos = w - jpg.ScaledWidth - X_Position;
                            ypos = h - jpg.ScaledHeight-Y_Position;
                            break;
                        case "MIDDLE LEFT":
                            xpos = X_Position;
                            ypos = (h - jpg.ScaledHeight) / 2;
                            break;
                        case "CENTER":
                            xpos = (w - jpg.ScaledWidth) / 2;
                            ypos = (h - jpg.ScaledHeight) / 2;
                            break;
                        case "MIDDLE RIGHT":
                            xpos = w - jpg.ScaledWidth - X_Position;
                            ypos = (h - jpg.ScaledHeight) / 2;
                            break;
                        case "BOTTOM LEFT":
                            xpos = X_Position;
                            ypos = Y_Position;
                            break;
                        case "BOTTOM MIDDLE":
                            xpos = (w - jpg.ScaledWidth) / 2;
                            ypos = Y_Position;
                            break;
                        case "BOTTOM RIGHT":
                            xpos = w - jpg.ScaledWidth - X_Position;
                            ypos = Y_Position;
                            break;
                        default:
                            xpos = (w - jpg.ScaledWidth) / 2;
                            ypos = (h - jpg.ScaledHeight) / 2;
                            break;
                    }
                    // The absolute position is the image's lower-left corner in page coordinates.
                    jpg.SetAbsolutePosition(xpos, ypos);                 
                    int i = 0;
                    // Incrementing before use walks pages 1 through NumberOfPages.
                    while (i < reader.NumberOfPages)
                    {
                        i++;
                        cb = stamper.GetOverContent(i);
                        // In PDF, fill opacity also governs image painting, so this graphics state
                        // makes the image translucent.
                        PdfGState graphicsState = new PdfGState();
                        graphicsState.FillOpacity = p_imageOpacity;
                        cb.SetGState(graphicsState);
                        cb.AddImage(jpg);
                    }
                    // Closing the stamper writes the finished document to newFile.
                    stamper.Close();
                    reader.Close();
                }

                return true;
            }
            catch (iTextSharp.text.pdf.BadPasswordException ex)
            {
                return false;
            }
            catch (Exception ex)
            {
                p_objLogFile.Error("Function:: SinglePDF -> addWatermarkImage()");
                p_objLogFile.Error("Message: " + ex.Message);
                p_objLogFile.Error("StackTrace : " + Environment.NewLine + ex.StackTrace);
                return false;
            }
            finally
            {
                if (stamper != null)
                    stamper.Close();
                if (newFile != null)
                    newFile.Close();
                reader.Close();
            }
        }
        #endregion
    }
}
