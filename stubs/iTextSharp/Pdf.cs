// Stand-in for iTextSharp's PDF layer (iTextSharp.text.pdf), which no registry serves here: the
// writer, page events, content bytes, templates and tables that the project's PDF prints call,
// drawing each page with PdfPig's document builder and standard Helvetica fonts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace iTextSharp.text.pdf
{
    public class PdfWriter
    {
        private readonly Document document;
        private readonly Stream output;
        private readonly PdfDocumentBuilder builder = new PdfDocumentBuilder();
        private readonly Dictionary<Standard14Font, PdfDocumentBuilder.AddedFont> fonts = new Dictionary<Standard14Font, PdfDocumentBuilder.AddedFont>();
        private readonly List<(PdfPageBuilder Page, PdfTemplate Template, float X, float Y)> placements = new List<(PdfPageBuilder, PdfTemplate, float, float)>();
        private PdfPageBuilder page;

        private PdfWriter(Document document, Stream output)
        {
            this.document = document;
            this.output = output;
            DirectContent = new PdfContentByte(this);
        }

        public PdfPageEventHelper PageEvent { get; set; }
        public PdfContentByte DirectContent { get; }

        /// <summary>The current page; once the document is closed, one past the last page.</summary>
        public int PageNumber { get; private set; } = 1;

        public static PdfWriter GetInstance(Document document, Stream os)
        {
            var writer = new PdfWriter(document, os);
            document.Writer = writer;
            return writer;
        }

        internal void Open()
        {
            StartPage();
            PageEvent?.OnOpenDocument(this, document);
        }

        internal void NewPage()
        {
            EndPage();
            StartPage();
        }

        internal void Close()
        {
            EndPage();
            PageEvent?.OnCloseDocument(this, document);
            foreach (var placement in placements)
            {
                page = placement.Page;
                placement.Template.Replay(placement.X, placement.Y);
            }
            byte[] pdf = builder.Build();
            output.Write(pdf, 0, pdf.Length);
            output.Flush();
        }

        internal void PlaceTemplate(PdfTemplate template, float x, float y)
        {
            placements.Add((page, template, x, y));
        }

        internal void DrawText(string text, Standard14Font font, float size, BaseColor color, float x, float baseline)
        {
            text = Metrics.Clean(text);
            if (text.Trim().Length == 0)
                return;
            if (!fonts.TryGetValue(font, out var added))
                fonts[font] = added = builder.AddStandard14Font(font);
            page.SetTextAndFillColor(color.R, color.G, color.B);
            page.AddText(text, size, new PdfPoint(x, baseline), added);
            page.ResetColor();
        }

        internal void DrawLine(float x1, float y1, float x2, float y2, float width, BaseColor color)
        {
            page.SetStrokeColor(color.R, color.G, color.B);
            page.DrawLine(new PdfPoint(x1, y1), new PdfPoint(x2, y2), width);
            page.ResetColor();
        }

        internal void DrawImage(Image image, float x, float y, float width, float height)
        {
            page.AddPng(image.Png, new PdfRectangle(x, y, x + width, y + height));
        }

        private void StartPage()
        {
            page = builder.AddPage(document.PageSize.Width, document.PageSize.Height);
        }

        private void EndPage()
        {
            PageEvent?.OnEndPage(this, document);
            PageNumber++;
        }
    }

    public class PdfPageEventHelper
    {
        public virtual void OnOpenDocument(PdfWriter writer, Document document)
        {
        }

        public virtual void OnEndPage(PdfWriter writer, Document document)
        {
        }

        public virtual void OnCloseDocument(PdfWriter writer, Document document)
        {
        }
    }

    public class BaseFont
    {
        private BaseFont(Standard14Font font)
        {
            Font = font;
        }

        internal Standard14Font Font { get; }

        public static BaseFont CreateFont(string name, string encoding, bool embedded)
        {
            if (!Standard14.IsFontInStandard14(name)
                || !Enum.TryParse(Standard14.GetMappedFontName(name).Replace("-", ""), out Standard14Font font))
                throw new DocumentException("Font " + name + " is not one of the standard PDF fonts.");
            return new BaseFont(font);
        }

        public float GetWidthPoint(string text, float fontSize)
        {
            return Metrics.Width(text, Font, fontSize);
        }
    }

    /// <summary>Text drawn at absolute positions on the writer's current page.</summary>
    public class PdfContentByte
    {
        private BaseFont font;
        private float fontSize, x, y;

        internal PdfContentByte(PdfWriter writer)
        {
            Writer = writer;
        }

        internal PdfWriter Writer { get; }

        public void BeginText()
        {
        }

        public void EndText()
        {
        }

        public void SetFontAndSize(BaseFont bf, float size)
        {
            font = bf;
            fontSize = size;
        }

        public void SetTextMatrix(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public void ShowText(string text)
        {
            Show(text, font, fontSize, x, y);
            x += font.GetWidthPoint(text, fontSize);
        }

        public PdfTemplate CreateTemplate(float width, float height)
        {
            return new PdfTemplate(Writer);
        }

        public void AddTemplate(PdfTemplate template, float x, float y)
        {
            Writer.PlaceTemplate(template, x, y);
        }

        protected virtual void Show(string text, BaseFont font, float size, float x, float y)
        {
            Writer.DrawText(text, font.Font, size, BaseColor.BLACK, x, y);
        }
    }

    /// <summary>Text written once, possibly after the pages that show it are done (a page count, say).</summary>
    public class PdfTemplate : PdfContentByte
    {
        private readonly List<(string Text, BaseFont Font, float Size, float X, float Y)> texts = new List<(string, BaseFont, float, float, float)>();

        internal PdfTemplate(PdfWriter writer) : base(writer)
        {
        }

        protected override void Show(string text, BaseFont font, float size, float x, float y)
        {
            texts.Add((text, font, size, x, y));
        }

        internal void Replay(float x, float y)
        {
            foreach (var text in texts)
                Writer.DrawText(text.Text, text.Font.Font, text.Size, BaseColor.BLACK, x + text.X, y + text.Y);
        }
    }

    public class PdfPCell : Rectangle
    {
        public PdfPCell() : base(0, 0)
        {
            Border = BOX;
            BorderWidth = 0.5f;
            Padding = 2;
            VerticalAlignment = ALIGN_TOP;
        }

        public PdfPCell(Phrase phrase) : this()
        {
            Phrase = phrase;
        }

        public PdfPCell(Image image) : this()
        {
            Image = image;
        }

        public PdfPCell(PdfPTable table) : this()
        {
            Table = table;
        }

        public int HorizontalAlignment { get; set; }
        public int VerticalAlignment { get; set; }
        public float Padding { get; set; }
        internal Phrase Phrase { get; private set; }
        internal Image Image { get; private set; }
        internal PdfPTable Table { get; private set; }

        internal PdfPCell Holding(Phrase phrase, Image image, PdfPTable table)
        {
            return new PdfPCell
            {
                Border = Border, BorderWidth = BorderWidth, BorderColor = BorderColor, Padding = Padding,
                HorizontalAlignment = HorizontalAlignment, VerticalAlignment = VerticalAlignment,
                Phrase = phrase, Image = image, Table = table
            };
        }

        internal float RequiredHeight(float width)
        {
            return ContentHeight(width - 2 * Padding) + 2 * Padding;
        }

        internal void Draw(PdfWriter writer, float x, float top, float width, float height)
        {
            float inner = width - 2 * Padding, content = ContentHeight(inner), free = height - 2 * Padding - content;
            float contentTop = top - Padding - (VerticalAlignment == ALIGN_MIDDLE ? free / 2 : VerticalAlignment == ALIGN_BOTTOM ? free : 0);
            float left = x + Padding;
            if (Phrase != null)
            {
                foreach (var line in TextLayout.Wrap(Phrase, inner))
                {
                    line.Draw(writer, left + TextLayout.Offset(HorizontalAlignment, inner, line.Width), contentTop);
                    contentTop -= line.Height;
                }
            }
            else if (Image != null)
            {
                var (w, h) = ImageSize(inner);
                writer.DrawImage(Image, left + TextLayout.Offset(HorizontalAlignment, inner, w), contentTop - h, w, h);
            }
            else if (Table != null)
            {
                Table.Draw(writer, left, contentTop, inner);
            }
            DrawBorders(writer, x, top, width, height);
        }

        private float ContentHeight(float inner)
        {
            if (Phrase != null)
                return TextLayout.Wrap(Phrase, inner).Sum(line => line.Height);
            if (Image != null)
                return ImageSize(inner).Height;
            return Table != null ? Table.Rows(inner).Sum(row => row.Height) : 0;
        }

        private (float Width, float Height) ImageSize(float inner)
        {
            float scale = Math.Min(1, inner / Image.ScaledWidth);
            return (Image.ScaledWidth * scale, Image.ScaledHeight * scale);
        }

        private void DrawBorders(PdfWriter writer, float x, float top, float width, float height)
        {
            if (BorderWidth <= 0)
                return;
            var color = BorderColor ?? BaseColor.BLACK;
            float bottom = top - height, right = x + width;
            if ((Border & TOP) != 0) writer.DrawLine(x, top, right, top, BorderWidth, color);
            if ((Border & BOTTOM) != 0) writer.DrawLine(x, bottom, right, bottom, BorderWidth, color);
            if ((Border & LEFT) != 0) writer.DrawLine(x, bottom, x, top, BorderWidth, color);
            if ((Border & RIGHT) != 0) writer.DrawLine(right, bottom, right, top, BorderWidth, color);
        }
    }

    /// <summary>A row of cells laid out at given column widths.</summary>
    internal class PdfPRow
    {
        private readonly IReadOnlyList<PdfPCell> cells;
        private readonly float[] widths;

        public PdfPRow(IReadOnlyList<PdfPCell> cells, float[] widths)
        {
            this.cells = cells;
            this.widths = widths;
            Height = cells.Select((cell, i) => cell.RequiredHeight(widths[i])).Max();
        }

        public float Height { get; }

        public float Draw(PdfWriter writer, float x, float top)
        {
            for (int i = 0; i < cells.Count; i++)
            {
                cells[i].Draw(writer, x, top, widths[i], Height);
                x += widths[i];
            }
            return top - Height;
        }
    }

    public class PdfPTable : IElement
    {
        private readonly int columns;
        private readonly List<PdfPCell> cells = new List<PdfPCell>();
        private float[] relativeWidths;

        public PdfPTable(int numColumns)
        {
            columns = numColumns;
            relativeWidths = Enumerable.Repeat(1f, numColumns).ToArray();
        }

        public PdfPCell DefaultCell { get; } = new PdfPCell();
        public int HeaderRows { get; set; }
        public float TotalWidth { get; set; }
        public float WidthPercentage { get; set; } = 80;

        public void SetWidths(float[] relativeWidths)
        {
            if (relativeWidths.Length != columns)
                throw new DocumentException("Wrong number of columns.");
            this.relativeWidths = relativeWidths;
        }

        public void SetWidths(int[] relativeWidths)
        {
            SetWidths(relativeWidths.Select(w => (float)w).ToArray());
        }

        public void AddCell(PdfPCell cell)
        {
            cells.Add(cell);
        }

        public void AddCell(Phrase phrase)
        {
            cells.Add(DefaultCell.Holding(phrase, null, null));
        }

        public void AddCell(Image image)
        {
            cells.Add(DefaultCell.Holding(null, image, null));
        }

        public void AddCell(PdfPTable table)
        {
            cells.Add(DefaultCell.Holding(null, null, table));
        }

        /// <summary>Draws rows rowStart up to rowEnd (-1: all) with their top at yPos; gives the y below them.</summary>
        public float WriteSelectedRows(int rowStart, int rowEnd, float xPos, float yPos, PdfContentByte canvas)
        {
            var rows = Rows(TotalWidth);
            int end = rowEnd < 0 ? rows.Count : Math.Min(rowEnd, rows.Count);
            for (int i = rowStart; i < end; i++)
                yPos = rows[i].Draw(canvas.Writer, xPos, yPos);
            return yPos;
        }

        /// <summary>The complete rows; as in iText, a last row that is not full is left out.</summary>
        internal List<PdfPRow> Rows(float width)
        {
            float total = relativeWidths.Sum();
            float[] widths = relativeWidths.Select(w => width * w / total).ToArray();
            var rows = new List<PdfPRow>();
            for (int start = 0; start + columns <= cells.Count; start += columns)
                rows.Add(new PdfPRow(cells.GetRange(start, columns), widths));
            return rows;
        }

        internal void Draw(PdfWriter writer, float x, float top, float width)
        {
            foreach (var row in Rows(width))
                top = row.Draw(writer, x, top);
        }
    }

    /// <summary>Widths of text in the standard PDF fonts, from PdfPig's font metrics.</summary>
    internal static class Metrics
    {
        private static readonly PdfDocumentBuilder builder = new PdfDocumentBuilder();
        private static readonly PdfPageBuilder page = builder.AddPage(100, 100);
        private static readonly Dictionary<Standard14Font, PdfDocumentBuilder.AddedFont> fonts = new Dictionary<Standard14Font, PdfDocumentBuilder.AddedFont>();

        /// <summary>The text with characters that the standard fonts' encoding lacks shown as '?'.</summary>
        public static string Clean(string text)
        {
            return new string((text ?? string.Empty).Select(c => c < 32 || (c > 126 && c < 160) || c > 255 ? '?' : c).ToArray());
        }

        public static float Width(string text, Standard14Font font, float size)
        {
            text = Clean(text);
            if (text.Length == 0)
                return 0;
            lock (builder)
            {
                if (!fonts.TryGetValue(font, out var added))
                    fonts[font] = added = builder.AddStandard14Font(font);
                var letters = page.MeasureText(text, size, new PdfPoint(0, 0), added);
                return (float)(letters[letters.Count - 1].EndBaseLine.X - letters[0].StartBaseLine.X);
            }
        }
    }
}
