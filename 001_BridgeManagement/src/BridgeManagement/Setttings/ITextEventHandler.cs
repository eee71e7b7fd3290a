/*
 * Page event handler that stamps every PDF page with a row holding the print date and a fixed
 * caption, plus page numbering whose total is only known when the document closes. OnOpenDocument
 * creates the font and two empty templates; OnEndPage places those templates on each page next to
 * the current page number; OnCloseDocument then writes the final count into both templates. Since
 * every page references the same templates, the count written at close appears on all pages. The
 * handler has to be assigned to the writer before the document opens, or the fields used later
 * stay null.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace BridgeManagement
{
    public class ITextEvents : PdfPageEventHelper
    {
        #region Fields

        private PdfContentByte cb;
        private BaseFont bf = null;
        /// <summary>
        /// Placeholders drawn on each page but filled only in OnCloseDocument, reserving 100 by 100
        /// and 50 by 50 units.
        /// </summary>
        private PdfTemplate headerTemplate;
        private PdfTemplate footerTemplate;
        private DateTime PrintTime = DateTime.Now;
        #endregion
        #region Overrides

        public override void OnOpenDocument(PdfWriter writer, Document document)
        {
            try
            {
                PrintTime = DateTime.Now;
                // Helvetica with Cp1252 encoding, not embedded; a DocumentException here is
                // swallowed, which leaves bf null for the later calls.
                bf = BaseFont.CreateFont("Helvetica", "Cp1252", false);
                cb = writer.DirectContent;
                headerTemplate = cb.CreateTemplate(100, 100);
                footerTemplate = cb.CreateTemplate(50, 50);
            }
            catch (DocumentException)
            { }
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {
            base.OnEndPage(writer, document);

            //Footer
            Font FontColour = new Font(Font.HELVETICA, 10, Font.NORMAL, BaseColor.Black);
            Font FontColour1 = new Font(Font.HELVETICA, 10, Font.NORMAL, BaseColor.Black);
            Phrase PhFooter = new Phrase("Print Bridge History | LANNEZO Research Group - Admin", FontColour);
            Phrase PhFooter1 = new Phrase(DateTime.Now.ToString("dd/MM/yyyy"), FontColour);

            PdfPTable tabFot = new PdfPTable(3);

            PdfPCell cell = new PdfPCell(PhFooter1);
            PdfPCell c = new PdfPCell(PhFooter);
            PdfPCell ctemp = new PdfPCell();
            string text = Convert.ToString(writer.PageNumber);
            float len;

            cb.BeginText();
            cb.SetFontAndSize(bf, 12);
            // Positions text 200 points left of the right edge and 45 below the top without
            // showing any, so at the top only the total count appears.
            cb.SetTextMatrix(document.PageSize.GetRight(200), document.PageSize.GetTop(45));
            cb.EndText();
            len = bf.GetWidthPoint(text, 12);
            // The header template starts after the width the page number would take at 12 points,
            // so a two-digit page number shifts it two digit widths to the right.
            cb.AddTemplate(headerTemplate, document.PageSize.GetRight(200) + len, document.PageSize.GetTop(45));

            cb.BeginText();
            cb.SetFontAndSize(bf, 12);
            cb.SetTextMatrix(document.PageSize.GetRight(180), document.PageSize.GetBottom(30));
            // The current page number, 180 points left of the right edge and 30 above the bottom.
            cb.ShowText(text);
            cb.EndText();
            len = bf.GetWidthPoint(text, 12);
            // The footer template follows directly after the number, so on page 2 of 3 the bottom
            // reads 2 immediately followed by 3 once the document closes.
            cb.AddTemplate(footerTemplate, document.PageSize.GetRight(180) + len, document.PageSize.GetBottom(30));

            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.HorizontalAlignment = Element.ALIGN_CENTER;
            ctemp.HorizontalAlignment = Element.ALIGN_CENTER;
            c.VerticalAlignment = Element.ALIGN_BOTTOM;
            ctemp.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Border = 0;
            c.Border = 0;
            ctemp.Border = 0;
            tabFot.AddCell(cell);
            tabFot.AddCell(c);
            tabFot.AddCell(ctemp);
            tabFot.TotalWidth = document.PageSize.Width;
            tabFot.WidthPercentage = 100;
            // Writes all rows of the three-cell table (date, caption, empty cell) across the full
            // page width with its top 30 points below the page top, inside the 70-point top margin
            // the ranking pages set.
            tabFot.WriteSelectedRows(0, -1, 0, document.PageSize.Height - 30, writer.DirectContent);



        }

        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            base.OnCloseDocument(writer, document);

            headerTemplate.BeginText();
            headerTemplate.SetFontAndSize(bf, 12);
            headerTemplate.SetTextMatrix(0, 0);
            // By close the writer's page number is one past the last page written, so subtracting
            // 1 gives the total, e.g. 4 after a 3-page document yields 3.
            headerTemplate.ShowText((writer.PageNumber - 1).ToString());
            headerTemplate.EndText();

            footerTemplate.BeginText();
            footerTemplate.SetFontAndSize(bf, 12);
            footerTemplate.SetTextMatrix(0, 0);
            footerTemplate.ShowText((writer.PageNumber - 1).ToString());
            footerTemplate.EndText();

        }
        #endregion
    }
}
