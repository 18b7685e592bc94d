// Stand-in for DevExpress XtraPrinting (no registry serves DevExpress): no page layout. Grids,
// pivot grids and charts hand over their contents as rows of text, which are previewed in a
// window, copied as delimited text or exported as PDF, XLSX, CSV or TXT files.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum PrintingSystemCommand
    {
        ExportPdf,
        ExportXlsx,
        ExportCsv,
        ExportTxt,
    }

    public class TextExportOptions
    {
        public TextExportOptions(string separator, Encoding encoding)
        {
            Separator = separator;
            Encoding = encoding;
        }

        public string Separator { get; set; }
        public Encoding Encoding { get; set; }
    }

    /// <summary>
    /// A control whose contents can be printed: a title and rows of text, the first row the header.
    /// </summary>
    internal interface ITextTable
    {
        string Title { get; }
        List<string[]> GetTextRows();
    }

    internal static class TextDocuments
    {
        public static void ExportToText(ITextTable table, Stream stream, TextExportOptions options)
        {
            using (var writer = new StreamWriter(stream, options.Encoding, 1024, true) { NewLine = "\r\n" })
            {
                foreach (string[] row in table.GetTextRows())
                {
                    writer.WriteLine(string.Join(options.Separator, row.Select(field => Quote(field ?? string.Empty, options.Separator))));
                }
            }
        }

        /// <summary>
        /// A field holding the separator, a double quote or a line break is written in double
        /// quotes, its own double quotes doubled.
        /// </summary>
        private static string Quote(string field, string separator)
        {
            bool quoted = field.Contains(separator) || field.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0;
            return quoted ? "\"" + field.Replace("\"", "\"\"") + "\"" : field;
        }

        /// <summary>
        /// A window listing the rows, in place of a print preview.
        /// </summary>
        public static void ShowPreview(ITextTable table)
        {
            var lines = new[] { table.Title }.Concat(table.GetTextRows().Select(r => string.Join(" | ", r)));
            var preview = new Form() { Text = "Preview - " + table.Title, Width = 700, Height = 500 };
            preview.Controls.Add(new TextBox() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = string.Join(Environment.NewLine, lines) });
            preview.Show();
        }

        public static void Export(ITextTable table, PrintingSystemCommand command, string path)
        {
            List<string[]> rows = table.GetTextRows();
            using (FileStream stream = File.Create(path))
            {
                switch (command)
                {
                    case PrintingSystemCommand.ExportPdf:
                        WritePdf(stream, new[] { table.Title, string.Empty }.Concat(rows.Select(r => string.Join(" | ", r))).ToList());
                        break;
                    case PrintingSystemCommand.ExportXlsx:
                        WriteXlsx(stream, rows);
                        break;
                    default:
                        string separator = command == PrintingSystemCommand.ExportCsv ? "," : "\t";
                        ExportToText(table, stream, new TextExportOptions(separator, new UTF8Encoding(false)));
                        break;
                }
            }
        }

        /// <summary>
        /// A workbook with one sheet holding the rows as inline strings.
        /// </summary>
        private static void WriteXlsx(Stream stream, List<string[]> rows)
        {
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>"
                    + string.Concat(rows.Select(r => "<row>" + string.Concat(r.Select(c => "<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape(c) + "</t></is></c>")) + "</row>"))
                    + "</sheetData></worksheet>",
            };
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                foreach (var part in parts)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open(), new UTF8Encoding(false)))
                    {
                        writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + part.Value);
                    }
                }
            }
        }

        /// <summary>
        /// A PDF 1.4 file: one page per 60 lines in Helvetica, WinAnsi encoded.
        /// </summary>
        public static void WritePdf(Stream stream, List<string> lines)
        {
            const int linesPerPage = 60;
            int pageCount = Math.Max(1, (lines.Count + linesPerPage - 1) / linesPerPage);
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pageCount).Select(i => (4 + 2 * i) + " 0 R")) + "] /Count " + pageCount + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            for (int page = 0; page < pageCount; page++)
            {
                var content = new StringBuilder("BT /F1 10 Tf 14 TL 40 800 Td\n");
                foreach (string line in lines.Skip(page * linesPerPage).Take(linesPerPage))
                {
                    content.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                }
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * page) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }

            Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
            var offsets = new List<long>();
            var output = new MemoryStream();
            // Text is written as Latin-1, so characters outside it become question marks and long
            // lines are never wrapped, unlike the library's PDF export, which embeds fonts for
            // other scripts and lays out pages.
            Action<string> write = text => { byte[] bytes = latin1.GetBytes(text); output.Write(bytes, 0, bytes.Length); };
            write("%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(output.Length);
                write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = output.Length;
            write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => o.ToString("D10") + " 00000 n \n")));
            write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            output.WriteTo(stream);
        }

    }

    /// <summary>
    /// Runs export commands on the document of its last link.
    /// </summary>
    public class PrintingSystem : Component
    {
        public PrintingSystem(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>
        /// Asks where to write an export, null to cancel; a save file dialog unless replaced.
        /// </summary>
        public static Func<PrintingSystemCommand, string> AskFileName { get; set; } = command =>
        {
            string extension = command.ToString().Substring("Export".Length).ToLowerInvariant();
            using (var dialog = new SaveFileDialog() { Filter = extension.ToUpperInvariant() + " files|*." + extension, DefaultExt = extension })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        };

        public List<PrintableComponentLink> Links { get; } = new List<PrintableComponentLink>();

        /// <summary>
        /// Asks for a file name and writes the document in the command's format.
        /// </summary>
        public void ExecCommand(PrintingSystemCommand command)
        {
            PrintableComponentLink link = Links.LastOrDefault();
            string path = link?.Document == null ? null : AskFileName(command);
            if (path != null)
            {
                TextDocuments.Export(link.Document, command, path);
            }
        }
    }

    public class PrintableComponentLink
    {
        public PrintableComponentLink(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
        }

        public PrintingSystem PrintingSystem { get; private set; }

        /// <summary>
        /// A grid, pivot grid or chart of this stand-in.
        /// </summary>
        public object Component { get; set; }

        internal ITextTable Document { get; private set; }

        public void CreateDocument()
        {
            // A Component that is not an ITextTable makes this throw InvalidCastException, and a
            // null one leaves Document null, so ExecCommand then does nothing; the library instead
            // builds a paged document from any IPrintable component.
            Document = (ITextTable)Component;
        }
    }
}

namespace DevExpress.XtraPrinting.Control
{
    public class PrintControl : System.Windows.Forms.Control
    {
        /// <summary>
        /// Only holds the printing system and draws nothing, whereas the library's control shows
        /// the document's pages.
        /// </summary>
        public PrintingSystem PrintingSystem { get; set; }
    }
}
