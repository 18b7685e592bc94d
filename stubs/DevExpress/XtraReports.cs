// Stand-in for DevExpress XtraReports (no registry serves it): no layout engine. A report prints
// its layout's title and the tables of its data source as lines of text into a plain PDF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPrinting
{
    public enum PdfJpegImageQuality
    {
        Lowest,
        Low,
        Medium,
        High,
        Highest,
    }

    public class PdfExportOptions
    {
        /// <summary>
        /// Accepted for the API's sake: the stand-in draws no images.
        /// </summary>
        public PdfJpegImageQuality ImageQuality { get; set; }
    }
}

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : IDisposable
    {
        private string title;
        private List<string> lines;

        /// <summary>
        /// An object whose list properties are the report's tables.
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// Reads a layout: an XML element whose Text (or else Name) attribute is the title.
        /// </summary>
        public void LoadLayout(Stream stream)
        {
            XElement root = XDocument.Load(stream).Root;
            title = (string)root.Attribute("Text") ?? (string)root.Attribute("Name");
            lines = null;
        }

        /// <summary>
        /// Lays the data out as text lines: per table its name, a header and one line per row,
        /// values formatted with the current culture.
        /// </summary>
        public void CreateDocument()
        {
            lines = new List<string> { title ?? string.Empty, string.Empty };
            if (DataSource == null)
            {
                return;
            }
            foreach (PropertyInfo table in DataSource.GetType().GetProperties().Where(p => typeof(IList).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(byte[])))
            {
                IList rows = (IList)table.GetValue(DataSource, null) ?? new object[0];
                Type rowType = table.PropertyType.IsGenericType ? table.PropertyType.GetGenericArguments()[0] : rows.Cast<object>().FirstOrDefault()?.GetType() ?? typeof(object);
                PropertyInfo[] columns = rowType.GetProperties().Where(p => IsPrintable(p.PropertyType)).ToArray();
                lines.Add(table.Name);
                lines.Add(string.Join(" | ", columns.Select(c => c.Name)));
                foreach (object row in rows)
                {
                    lines.Add(string.Join(" | ", columns.Select(c => Convert.ToString(c.GetValue(row, null), CultureInfo.CurrentCulture))));
                }
                lines.Add(string.Empty);
            }
        }

        private static bool IsPrintable(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid);
        }

        public void ExportToPdf(Stream stream, PdfExportOptions options)
        {
            if (lines == null)
            {
                CreateDocument();
            }
            WritePdf(stream, lines);
        }

        /// <summary>
        /// A PDF 1.4 file: one page per 60 lines in Helvetica, WinAnsi encoded.
        /// </summary>
        private static void WritePdf(Stream stream, List<string> lines)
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

        public void Dispose()
        {
        }
    }
}
