/*
 * Builds a PDF laid out the way the Print handlers lay it out, with ITextEvents attached as the
 * page event, and reads the result back with PdfPig. The A3 page has a header table (logo, title
 * and user), a heading and a ranking table. 120 ranking rows force a second page. This lets the
 * test check the repeated table header, the text ITextEvents adds, and the footer giving each
 * page's number with the page count.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BridgeManagement.Tests
{
    /// <summary>
    /// The PDF prints (output screen, history, decision, rankings) as their Print handlers write them,
    /// with the page events of ITextEvents (iTextSharpPdf itself needs WPF, which Linux lacks).
    /// </summary>
    public class PrintTests
    {
        /// <summary>
        /// Reads the footer of a page: the letters whose glyphs sit less than 33 points above the
        /// bottom, inside the 35-point bottom margin, joined left to right with no spaces. Page 1
        /// of 2 therefore reads "12".
        /// </summary>
        private static string Footer(UglyToad.PdfPig.Content.Page page)
        {
            return string.Concat(page.Letters.Where(l => l.GlyphRectangle.Bottom < 33 && l.GlyphRectangle.Left < page.Width)
                                             .OrderBy(l => l.GlyphRectangle.Left).Select(l => l.Value));
        }

        [Fact]
        public void ReportHasHeaderTablesAndNumberedPages()
        {
            // This is a static setting; the right cell of the header prints it, and the test looks
            // for it on page 1.
            LANNEZOConfig.LoggedInUser = "0400111222";
            var stream = new MemoryStream();
            var doc = new Document(PageSize.A3, 10f, 10f, 70f, 35f);
            PdfWriter writer = PdfWriter.GetInstance(doc, stream);
            // Set before doc.Open, so the events also see the opening of the document and its
            // first page.
            writer.PageEvent = new ITextEvents();
            doc.Open();

            // The logo is read from Images under the test's output directory; it is the only image
            // expected on page 1.
            iTextSharp.text.Image logo = iTextSharp.text.Image.GetInstance(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "logo.png"));
            logo.ScaleAbsolute(120f, 90f);
            PdfPTable header = new PdfPTable(3);
            header.SetWidths(new float[] { 25f, 75f, 25f });
            header.AddCell(new PdfPCell(logo) { BorderWidth = 0f });
            header.AddCell(new PdfPCell(new Phrase("GLOBAL ANALYTICS FOR BRIDGE MANAGEMENT TOOL")) { Border = 0, HorizontalAlignment = Element.ALIGN_CENTER });
            header.AddCell(new PdfPCell(new Phrase(LANNEZOConfig.LoggedInUser)) { Border = 0, HorizontalAlignment = Element.ALIGN_RIGHT });
            doc.Add(header);
            doc.Add(new Paragraph("PRE-SHM Ranking Data" + Environment.NewLine) { Alignment = Element.ALIGN_CENTER, SpacingAfter = 15 });

            // HeaderRows = 1 repeats the column-name row at the top of each page the table runs
            // onto, which the check on page 2 relies on.
            var ranking = new PdfPTable(3) { HeaderRows = 1 };
            foreach (string column in new[] { "RANK", "BRIDGENAME", "WSUM" })
                ranking.AddCell(new Phrase(column, new Font(Font.HELVETICA, 8, Font.BOLD)));
            // 120 rows in 8-point type are more than one A3 page holds below the header, so the
            // table breaks onto a second page and the test expects exactly two.
            for (int rank = 1; rank <= 120; rank++)
                foreach (string value in new[] { rank.ToString(), "Bridge " + rank, (200 - rank).ToString() })
                    ranking.AddCell(new PdfPCell(new Phrase(new Chunk(value, new Font(Font.HELVETICA, 8, Font.NORMAL)))));
            doc.Add(ranking);
            // Closing the document writes the finished PDF into the MemoryStream; ToArray still
            // returns its bytes after the writer has closed the stream.
            doc.Close();

            using (UglyToad.PdfPig.PdfDocument pdf = UglyToad.PdfPig.PdfDocument.Open(stream.ToArray()))
            {
                Assert.Equal(2, pdf.NumberOfPages);
                string first = string.Join(" ", pdf.GetPage(1).GetWords().Select(w => w.Text));
                string second = string.Join(" ", pdf.GetPage(2).GetWords().Select(w => w.Text));
                Assert.Contains("GLOBAL ANALYTICS FOR BRIDGE MANAGEMENT TOOL", first);
                Assert.Contains("0400111222", first);
                Assert.Contains("PRE-SHM Ranking Data", first);
                Assert.Contains("Print Bridge History | LANNEZO Research Group - Admin", first);
                Assert.Contains("Bridge 120", second);
                // From the first RANK on page 2 onward, the text must begin with the repeated
                // header row.
                Assert.StartsWith("RANK BRIDGENAME WSUM", second.Substring(second.IndexOf("RANK")));
                // At the foot of each page its number, then the count of pages.
                Assert.Equal("12", Footer(pdf.GetPage(1)));
                Assert.Equal("22", Footer(pdf.GetPage(2)));
                Assert.Single(pdf.GetPage(1).GetImages());
            }
        }
    }
}
