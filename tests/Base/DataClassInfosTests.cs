/*
 * Expects DataClassInfos to treat List and ArrayList properties as tables (element type Row, or
 * object for the ArrayList), to treat a property marked SingletonDataObjectReference as a
 * singleton, and to skip byte[] and other plain properties.
 */
using System.Collections.Generic;
using System.Linq;
using SOLRALOR.Q7.Base;
using SOLRALOR.Q7.ReportingBase;
using Xunit;

namespace SOLRALOR.Q7.Tests.Base
{
    public class DataClassInfosTests
    {
        public class Row { public string Name { get; set; } }

        public class Report
        {
            public List<Row> Rows { get; set; }
            public System.Collections.ArrayList Loose { get; set; }
            public byte[] Image { get; set; }
            [SingletonDataObjectReference] public Row Summary { get; set; }
            public Row Plain { get; set; }
        }

        [Fact]
        public void TellsTablesFromSingletons()
        {
            var infos = new DataClassInfos();
            var subs = infos.GetSubDataClassInfos(typeof(Report), out int cacheId);
            Assert.Equal(new[] { "Rows", "Loose", "Summary" }, subs.Select(s => s.PropertyInfo.Name));
            Assert.Equal(new[] { typeof(Row), typeof(object), typeof(Row) }, subs.Select(s => s.SubDataClassType));
            Assert.Equal(new[] { false, false, true }, subs.Select(s => s.IsSingleton));

            // Ids follow the order of first lookup, Report 1 then Row 2; a repeated lookup returns
            // the same list and id, and an id never handed out gives null.
            Assert.Equal(1, cacheId);
            Assert.Same(subs, infos.GetSubDataClassInfos(1));
            infos.GetSubDataClassInfos(typeof(Row), out int rowId);
            Assert.Equal(2, rowId);
            Assert.Same(subs, infos.GetSubDataClassInfos(typeof(Report), out cacheId));
            Assert.Equal(1, cacheId);
            Assert.Null(infos.GetSubDataClassInfos(3));

            var report = new Report { Rows = new List<Row> { new Row() }, Summary = new Row { Name = "s" } };
            // GetAsIList returns a table's own list, null for an unset table, and a singleton
            // wrapped as one item, or an empty list once it is null.
            Assert.Same(report.Rows, subs[0].GetAsIList(report));
            Assert.Null(subs[1].GetAsIList(report));
            Assert.Equal("s", ((Row)subs[2].GetAsIList(report)[0]).Name);
            report.Summary = null;
            Assert.Empty(subs[2].GetAsIList(report));
        }
    }
}
