/*
 * Checks the typed parameter classes: parsing text with the parameter's format provider, length
 * limits, null handling, proposal lists in single and multi selection, and SQL literal rendering.
 * Most parameters are built with German culture so that culture-dependent parsing is visible. The
 * SQL literal test shows output that does not follow that culture. The List helper turns values
 * into a proposal list keyed by "#" plus the value, so a proposal's key reveals its value in
 * assertions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SOLRALOR.Q7.Base;
using Xunit;

namespace SOLRALOR.Q7.Tests.Base
{
    public class ParameterTests
    {
        /// <summary>
        /// German uses a comma as the decimal separator and day.month.year dates, which the parsing
        /// tests rely on.
        /// </summary>
        private static readonly CultureInfo German = new CultureInfo("de-DE");

        private static DualList<string, T> List<T>(params T[] values)
        {
            // Each key is built by string concatenation, so a value is formatted with the current
            // culture; key comparisons below use integers only.
            var list = new DualList<string, T>();
            foreach (T value in values)
                list.Add("#" + value, value);
            return list;
        }

        [Fact]
        public void ConvertsTextWithTheFormatProvider()
        {
            var changed = new List<string>();
            var dec = new ParameterDecimal("Amount", German);
            dec.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // Text assigned through ValueObject is parsed with the German provider. "1,5" becomes
            // 1.5m, the value is marked as changed, and PropertyChanged is raised for ValueObject.
            dec.ValueObject = "1,5";
            Assert.Equal(1.5m, dec.Value);
            Assert.True(dec.ValueChangeTracked);
            Assert.Contains("ValueObject", changed);

            var date = new ParameterDate("Day", German);
            // The time part of the parsed text is dropped, leaving midnight of the same day.
            date.ValueObject = "24.12.2026 13:45";
            Assert.Equal(new DateTime(2026, 12, 24), date.Value);

            // Boolean parsing does not accept "yes" and throws FormatException.
            Assert.Throws<FormatException>(() => new ParameterBoolean("Flag", German).ValueObject = "yes");
        }

        [Fact]
        public void StringsKeepTheirMaximumLength()
        {
            var text = new ParameterString("Name", CultureInfo.InvariantCulture);
            text.Value = "abc";
            // A string parameter defaults to a maximum length of 100, and a 101-character value is
            // refused.
            Assert.Equal(100, text.MaxInputLen);
            Assert.Throws<ArgumentNullException>(() => text.Value = new string('x', 101));
            Assert.Equal(11, new ParameterInt32("Count", German).MaxInputLen);
        }

        [Fact]
        public void HandlesNull()
        {
            var nullable = new ParameterInt32Nullable("Count", German);
            // On a nullable parameter, empty text means null.
            nullable.ValueObject = "7";
            Assert.False(nullable.IsNull);
            nullable.ValueObject = "";
            Assert.True(nullable.IsNull);
            // A null value renders as the SQL keyword NULL, unquoted.
            Assert.Equal("NULL", nullable.GetCurrentValueAsSqlLiteral(true));

            var plain = new ParameterInt32("Count", German) { Value = 7 };
            // On a non-nullable parameter, SetNull leaves the value 7 untouched, whereas assigning
            // null through ValueObject throws.
            plain.SetNull();
            Assert.Equal(7, plain.Value);
            Assert.Throws<ArgumentNullException>(() => plain.ValueObject = null);

            var text = new ParameterString("Name", German);
            // A non-nullable string turns null into an empty string. Once Nullable and
            // TurnEmptyOrWhitespaceToNull are both set, whitespace-only text becomes null.
            text.Value = null;
            Assert.Equal(string.Empty, text.Value);
            text.Nullable = true;
            text.TurnEmptyOrWhitespaceToNull = true;
            text.Value = "  ";
            Assert.True(text.IsNull);
        }

        [Fact]
        public void SingleSelectionKeepsItsValueWhenTheListChanges()
        {
            var p = new ParameterInt32("Count", German);
            // A non-nullable parameter takes the first proposal when a list arrives, here 1.
            p.UpdateValueProposalsList(List(1, 2, 3));
            Assert.Equal(1, p.Value);
            p.Value = 2;
            // A new list keeps the current value if that value still appears (2 is in 3, 2).
            // Otherwise the value moves to the new first entry, 5.
            p.UpdateValueProposalsList(List(3, 2));
            Assert.Equal(2, p.Value);
            p.UpdateValueProposalsList(List(5, 6));
            Assert.Equal(5, p.Value);
            Assert.Equal(new[] { "#5", "#6" }, p.ValueProposalKeys);

            var open = new ParameterInt32Nullable("Count", German);
            // With the first proposal-mode flag set, the value 9 survives a list that lacks it.
            // With both flags cleared, an unlisted value on a nullable parameter becomes null
            // rather than the first entry.
            open.SetProposalModeProperties(true, false);
            open.Value = 9;
            open.UpdateValueProposalsList(List<int?>(1, 2));
            Assert.Equal(9, open.Value);
            open.SetProposalModeProperties(false, false);
            open.UpdateValueProposalsList(List<int?>(3));
            Assert.True(open.IsNull);
        }

        [Fact]
        public void MultiSelectionMigratesAndRendersSqlList()
        {
            var p = new ParameterDecimalNullable("Amount", German);
            // The second flag turns on multi selection; a fresh list then leaves the nullable
            // value null until something is selected.
            p.SetProposalModeProperties(false, true);
            p.UpdateValueProposalsList(List<decimal?>(1.5m, 2m, 3m));
            Assert.True(p.IsNull);
            // Indexes are kept sorted as {0, 2}. Value is the entry at the lowest index, 1.5. The
            // SQL literal lists both selected values, comma-separated with a decimal point:
            // "1.5,3".
            p.ProposalMultiSelection = new SortedSet<int> { 2, 0 };
            Assert.Equal(1.5m, p.Value);
            Assert.Equal("1.5,3", p.GetCurrentValueAsSqlLiteral(true));

            // Reloading the list migrates the selection by value: 1.5 and 3 now sit at indexes 2
            // and 0, so the selection becomes {0, 2}. An index beyond the list's range is
            // rejected.
            p.UpdateValueProposalsList(List<decimal?>(3m, 4m, 1.5m));
            Assert.Equal(new[] { 0, 2 }, p.ProposalMultiSelection);
            Assert.Throws<ArgumentOutOfRangeException>(() => p.ProposalMultiSelection = new SortedSet<int> { 5 });

            // Assigning ValueProposalsList directly also migrates the selection: 1.5 is gone, so
            // only 3 at index 0 remains selected.
            p.ValueProposalsList = List<decimal?>(3m, 4m);
            Assert.Equal(new decimal?[] { 3m }, p.GetValuesByProposalSelection(true));

            // An empty selection makes the parameter null, rendered as NULL.
            p.ProposalMultiSelection = new SortedSet<int>();
            Assert.True(p.IsNull);
            Assert.Equal("NULL", p.GetCurrentValueAsSqlLiteral(true));
        }

        [Fact]
        public void RendersSqlLiterals()
        {
            // Literals use SQL syntax regardless of the German provider. Quotes are doubled inside
            // single quotes, true is 1, the decimal uses a point, and the date uses the invariant
            // month/day/year pattern instead of German day.month.year.
            Assert.Equal("'it''s'", new ParameterString("Name", German) { Value = "it's" }.GetCurrentValueAsSqlLiteral(true));
            Assert.Equal("1", new ParameterBoolean("Flag", German) { Value = true }.GetCurrentValueAsSqlLiteral(true));
            Assert.Equal("1234.5", new ParameterDecimal("Amount", German) { Value = 1234.5m }.GetCurrentValueAsSqlLiteral(true));
            Assert.Equal("'01/02/2026 00:00:00'", new ParameterDate("Day", German) { Value = new DateTime(2026, 1, 2) }.GetCurrentValueAsSqlLiteral(true));
        }
    }
}
