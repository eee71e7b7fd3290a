// Stand-in for iTextSharp's document model (iTextSharp.text), which no registry serves here: the
// members that the project's PDF prints call. Document lays its elements out top-down on pages
// and draws them through the PdfWriter (see Pdf.cs), which writes the PDF with PdfPig.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text.pdf;
using UglyToad.PdfPig.Fonts.Standard14Fonts;

namespace iTextSharp.text
{
    public interface IElement
    {
    }

    public abstract class Element
    {
        public const int ALIGN_LEFT = 0;
        public const int ALIGN_CENTER = 1;
        public const int ALIGN_RIGHT = 2;
        public const int ALIGN_TOP = 4;
        public const int ALIGN_MIDDLE = 5;
        public const int ALIGN_BOTTOM = 6;
    }

    public class Rectangle : Element
    {
        public const int NO_BORDER = 0;
        public const int TOP = 1;
        public const int BOTTOM = 2;
        public const int LEFT = 4;
        public const int RIGHT = 8;
        public const int BOX = TOP + BOTTOM + LEFT + RIGHT;

        public Rectangle(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }
        public int Border { get; set; }
        public float BorderWidth { get; set; }
        public BaseColor BorderColor { get; set; }

        public float GetRight(float margin) => Width - margin;
        public float GetTop(float margin) => Height - margin;
        public float GetBottom(float margin) => margin;
    }

    public static class PageSize
    {
        public static readonly Rectangle A3 = new Rectangle(842, 1191);
    }

    public class DocumentException : Exception
    {
        public DocumentException(string message) : base(message)
        {
        }
    }

    public class BaseColor
    {
        public static readonly BaseColor BLACK = new BaseColor(0, 0, 0);
        public static readonly BaseColor WHITE = new BaseColor(255, 255, 255);

        public BaseColor(int red, int green, int blue)
        {
            R = (byte)red;
            G = (byte)green;
            B = (byte)blue;
        }

        public BaseColor(System.Drawing.Color color) : this(color.R, color.G, color.B)
        {
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }

    public class Font
    {
        public const int NORMAL = 0;
        public const int BOLD = 1;

        public enum FontFamily
        {
            HELVETICA
        }

        public Font() : this(FontFamily.HELVETICA, 12, NORMAL, BaseColor.BLACK)
        {
        }

        public Font(FontFamily family, float size, int style = NORMAL, BaseColor color = null)
        {
            Size = size;
            Style = style;
            Color = color ?? BaseColor.BLACK;
        }

        public float Size { get; }
        public int Style { get; }
        public BaseColor Color { get; }

        internal Standard14Font Standard14 => (Style & BOLD) != 0 ? Standard14Font.HelveticaBold : Standard14Font.Helvetica;
    }

    public class Chunk
    {
        public Chunk(string content, Font font)
        {
            Content = content ?? string.Empty;
            Font = font ?? new Font();
        }

        public string Content { get; }
        public Font Font { get; }
    }

    public class Phrase
    {
        public Phrase()
        {
        }

        public Phrase(string text) : this(text, new Font())
        {
        }

        public Phrase(string text, Font font) : this(new Chunk(text, font))
        {
        }

        public Phrase(Chunk chunk)
        {
            Chunks.Add(chunk);
        }

        internal List<Chunk> Chunks { get; } = new List<Chunk>();
    }

    public class Paragraph : Phrase, IElement
    {
        public Paragraph(string text) : base(text)
        {
        }

        public int Alignment { get; set; }
        public float SpacingAfter { get; set; }
    }

    /// <summary>A PNG image, drawn at its scaled size.</summary>
    public class Image : Rectangle
    {
        private Image(byte[] png, float width, float height) : base(width, height)
        {
            Png = png;
            ScaledWidth = width;
            ScaledHeight = height;
        }

        internal byte[] Png { get; }
        public int Alignment { get; set; }
        public float ScaledWidth { get; private set; }
        public float ScaledHeight { get; private set; }

        public static Image GetInstance(string filename)
        {
            byte[] data = File.ReadAllBytes(filename);
            byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
            if (data.Length < 24 || !data.Take(8).SequenceEqual(signature))
                throw new IOException(filename + " is not a PNG image.");
            return new Image(data, BigEndian(data, 16), BigEndian(data, 20));
        }

        public void ScaleAbsolute(float newWidth, float newHeight)
        {
            ScaledWidth = newWidth;
            ScaledHeight = newHeight;
        }

        private static int BigEndian(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }
    }

    public class Document
    {
        private float cursor;

        public Document(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
        {
            PageSize = pageSize;
            LeftMargin = marginLeft;
            RightMargin = marginRight;
            TopMargin = marginTop;
            BottomMargin = marginBottom;
        }

        public Rectangle PageSize { get; }
        internal float LeftMargin { get; }
        internal float RightMargin { get; }
        internal float TopMargin { get; }
        internal float BottomMargin { get; }
        internal PdfWriter Writer { get; set; }

        private float ContentWidth => PageSize.Width - LeftMargin - RightMargin;

        public void Open()
        {
            Writer.Open();
            cursor = PageSize.GetTop(TopMargin);
        }

        public bool Add(IElement element)
        {
            if (element is Paragraph paragraph)
                AddParagraph(paragraph);
            else if (element is PdfPTable table)
                AddTable(table);
            else
                throw new DocumentException("Cannot add " + element.GetType().Name + " to the document.");
            return true;
        }

        public void Close()
        {
            Writer.Close();
        }

        private void AddParagraph(Paragraph paragraph)
        {
            foreach (var line in TextLayout.Wrap(paragraph, ContentWidth))
            {
                if (cursor - line.Height < BottomMargin)
                    NewPage();
                float x = LeftMargin + TextLayout.Offset(paragraph.Alignment, ContentWidth, line.Width);
                line.Draw(Writer, x, cursor);
                cursor -= line.Height;
            }
            cursor -= paragraph.SpacingAfter;
        }

        private void AddTable(PdfPTable table)
        {
            float width = ContentWidth * table.WidthPercentage / 100;
            float x = LeftMargin + (ContentWidth - width) / 2;
            var rows = table.Rows(width);
            for (int i = 0; i < rows.Count; i++)
            {
                if (cursor - rows[i].Height < BottomMargin && cursor < PageSize.GetTop(TopMargin))
                {
                    NewPage();
                    for (int h = 0; h < Math.Min(table.HeaderRows, i); h++)
                        cursor = rows[h].Draw(Writer, x, cursor);
                }
                cursor = rows[i].Draw(Writer, x, cursor);
            }
        }

        private void NewPage()
        {
            Writer.NewPage();
            cursor = PageSize.GetTop(TopMargin);
        }
    }

    /// <summary>Lines of words in their fonts, wrapped to a width.</summary>
    internal class TextLayout
    {
        private readonly List<(string Text, Font Font, float Width)> pieces = new List<(string, Font, float)>();

        public float Width { get; private set; }
        public float Height { get; private set; }

        public static float Offset(int alignment, float space, float width)
        {
            return alignment == Element.ALIGN_CENTER ? (space - width) / 2 : alignment == Element.ALIGN_RIGHT ? space - width : 0;
        }

        public static List<TextLayout> Wrap(Phrase phrase, float width)
        {
            var lines = new List<TextLayout> { new TextLayout() };
            foreach (var chunk in phrase.Chunks)
            {
                string[] paragraphs = chunk.Content.Replace("\r\n", "\n").Split('\n');
                for (int p = 0; p < paragraphs.Length; p++)
                {
                    if (p > 0)
                        lines.Add(new TextLayout { Height = chunk.Font.Size * 1.5f });
                    foreach (string word in paragraphs[p].Split(' '))
                    {
                        var line = lines[lines.Count - 1];
                        string text = line.pieces.Count == 0 ? word : " " + word;
                        float wordWidth = Metrics.Width(text, chunk.Font.Standard14, chunk.Font.Size);
                        if (line.pieces.Count > 0 && line.Width + wordWidth > width)
                        {
                            line = new TextLayout();
                            lines.Add(line);
                            text = word;
                            wordWidth = Metrics.Width(text, chunk.Font.Standard14, chunk.Font.Size);
                        }
                        line.pieces.Add((text, chunk.Font, wordWidth));
                        line.Width += wordWidth;
                        line.Height = Math.Max(line.Height, chunk.Font.Size * 1.5f);
                    }
                }
            }
            return lines;
        }

        public void Draw(PdfWriter writer, float x, float top)
        {
            foreach (var piece in pieces)
            {
                writer.DrawText(piece.Text, piece.Font.Standard14, piece.Font.Size, piece.Font.Color, x, top - piece.Font.Size);
                x += piece.Width;
            }
        }
    }
}
