/*
 * Converts a WPF DataGrid into an iTextSharp table for the ranking exports and supplies a
 * borderless text cell for their page headers. DataGridtoDataTable copies the grid's cells,
 * headers included, through the system clipboard as CSV, parses each line with ReadCsvFields into
 * an all-string DataTable, and GetTableData turns that table into PDF cells. Because the data
 * passes through the clipboard, each export replaces whatever the user had copied and selects,
 * then unselects, every grid cell.
 */
using BridgeManagement.Setttings;
using System;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Windows.Input;
using System.Windows.Media;

namespace BridgeManagement
{
    public static class iTextSharpPdf
    {
        public static System.Data.DataTable DataGridtoDataTable(DataGrid dg)
        {

            System.Data.DataTable dt = new System.Data.DataTable();
            //check if datagrid is empty, then return blank datatable
            if (dg.Items.Count == 0) return dt;


            // Select-all plus IncludeHeader makes the Copy command put the header line and every
            // row on the clipboard; the grid keeps this copy mode afterwards.
            dg.SelectAllCells();
            dg.ClipboardCopyMode = System.Windows.Controls.DataGridClipboardCopyMode.IncludeHeader;


            System.Windows.Input.ApplicationCommands.Copy.Execute(null, dg);
            dg.UnselectAllCells();
            // Reads back the CSV form that the DataGrid copy placed on the clipboard.
            string result = (string)Clipboard.GetData(DataFormats.CommaSeparatedValue);


            string[] Lines = result.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);



            //Header
            string[] Fields = ReadCsvFields(Lines[0]);
            int Cols = Fields.GetLength(0);

            for (int i = 0; i < Cols; i++)
                dt.Columns.Add(Fields[i].ToUpper(), typeof(string));

            DataRow Row;

            //Values
            for (int i = 1; i < Lines.GetLength(0) - 1; i++)
            {
                // Rows start after the header line, and the loop stops before the last split
                // element, the text after the final line break. Each line must yield at least Cols
                // fields or the indexing below throws; extra fields are dropped.
                Fields = ReadCsvFields(Lines[i]);
                Row = dt.NewRow();
                for (int f = 0; f < Cols; f++)
                {

                    Row[f] = Fields[f];
                }
                dt.Rows.Add(Row);
            }
            return dt;


        }

        /// <summary>The fields of a line of the clipboard's CSV, where a field holding a comma or quote is quoted</summary>
        private static string[] ReadCsvFields(string line)
        {
            using (var parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new System.IO.StringReader(line)))
            {
                parser.SetDelimiters(",");
                parser.HasFieldsEnclosedInQuotes = true;
                parser.TrimWhiteSpace = false;
                // ReadFields returns null when the line holds no data, e.g. an empty string, so a
                // single empty field is returned instead.
                return parser.ReadFields() ?? new string[] { "" };
            }
        }

        public static PdfPTable GetTableData(DataGrid dataGrid)
        {
            iTextSharp.text.Font font8Bold = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8, iTextSharp.text.Font.BOLD);
            iTextSharp.text.Font font8r = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8, iTextSharp.text.Font.NORMAL);

            System.Data.DataTable tbl = DataGridtoDataTable(dataGrid);

            // Column count comes from the grid rather than the DataTable; if they differ, cells
            // wrap onto rows of the grid's width. For an empty grid the DataTable has no columns,
            // so no cells are added.
            PdfPTable PdfTable = new PdfPTable(dataGrid.Columns.Count);

            //Add Header of the pdf table
            for (int j = 0; j < tbl.Columns.Count; j++)
            {
                PdfTable.AddCell(new Phrase(tbl.Columns[j].ColumnName, font8Bold));

            }
            //How many header need to repeat
            PdfTable.HeaderRows = 1;
            //Add cells to the pdf table
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                for (int k = 0; k < tbl.Columns.Count; k++)
                {
                    // Each value is written as its string form in 8-point regular Helvetica, under
                    // the bold 8-point header row that HeaderRows = 1 repeats on every page the
                    // table spans.
                    PdfPCell pdfCell = new PdfPCell(new Phrase(new Chunk(tbl.Rows[i][k].ToString(), font8r)));
                    PdfTable.AddCell(pdfCell);
                }
            }

            return PdfTable;
        }
        public static PdfPCell getCell(String text, int alignment)
        {
            // Default font, no padding and no border, so header texts sit flush beside the logo
            // cell.
            PdfPCell cell = new PdfPCell(new Phrase(text));
            cell.Padding = 0;
            cell.HorizontalAlignment = alignment;
            cell.Border = PdfPCell.NO_BORDER;
            return cell;
        }
        /// <summary>
        /// Depth-first search of the visual tree: each child is tested before its own descendants,
        /// the first match is returned, and null comes back when nothing matches.
        /// </summary>
        private static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                    return (T)child;

                T childOfChild = FindVisualChild<T>(child);
                if (childOfChild != null)
                    return childOfChild;
            }
            return null;
        }

    }
}
