// Stand-in for DevExpress XtraReports (no registry serves it): no layout engine. A report prints
// its layout's title and the tables of its data source as lines of text into a plain PDF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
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
            TextDocuments.WritePdf(stream, lines);
        }

        public void Dispose()
        {
        }
    }
}
