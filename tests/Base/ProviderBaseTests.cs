/*
 * Checks the provider base class through ListProvider, a small subclass that supplies five
 * parameters and one validation rule. ProvideParameters creates the parameters and callers change
 * them. ValidateParameters then runs the subclass rule, SerializeParameterValues writes the values
 * to XML, and ApplySerializedParameterValues on a second provider restores them. Error cases cover
 * validating before any parameters exist, plus XML that names an unknown parameter, nulls a
 * non-nullable one, or gives a value missing from a proposal list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SOLRALOR.Q7.Base;
using Xunit;

namespace SOLRALOR.Q7.Tests.Base
{
    public class ProviderBaseTests
    {
        private class ListProvider : ProviderBase
        {
            /// <summary>
            /// An empty culture name gives the invariant culture; the de-DE instance below shows
            /// that serialized values are read the same way under another culture.
            /// </summary>
            public ListProvider(string culture = "") : base(new string[0], null, new CultureInfo(culture), null) { }

            /// <summary>
            /// Positions matter: the validation rule reads parameters[2] as Amount, and the tests
            /// address parameters by index. Country's proposal keys are country names with codes as
            /// values. Ids is multi-select over 1 to 3, Secret is the only hidden parameter, and
            /// Rate offers 1.5 and 2.5.
            /// </summary>
            protected override ParameterBase[] ProvideParametersInternal()
            {
                var country = new ParameterString("Country", FormatProvider);
                var countries = new DualList<string, string>();
                countries.Add("Germany", "DE");
                countries.Add("France", "FR");
                country.UpdateValueProposalsList(countries);

                var ids = new ParameterInt32Nullable("Ids", FormatProvider);
                ids.SetProposalModeProperties(false, true);
                var idList = new DualList<string, int?>();
                for (int i = 1; i <= 3; i++) idList.Add("Id " + i, i);
                ids.UpdateValueProposalsList(idList);

                var rate = new ParameterDecimal("Rate", FormatProvider);
                var rates = new DualList<string, decimal>();
                rates.Add("Low", 1.5m);
                rates.Add("High", 2.5m);
                rate.UpdateValueProposalsList(rates);

                return new ParameterBase[]
                {
                    country, ids,
                    new ParameterDecimalNullable("Amount", FormatProvider),
                    new ParameterInt32("Secret", FormatProvider) { Hidden = true },
                    rate,
                };
            }

            protected override bool ValidateParametersInternal(out string message)
            {
                // The message stays null when validation passes, matching the returned flag.
                message = parameters[2].IsNull ? "Amount is missing" : null;
                return message == null;
            }

            public override object ProvideReportData(LoadProgressDelegate progressCallback) { return null; }

            public override Type GetReportDataType() { return typeof(object); }
        }

        [Fact]
        public void SerializedValuesApplyBackAndValidate()
        {
            var source = new ListProvider();
            ParameterBase[] p = source.ProvideParameters();
            // Values set while building the parameters do not count as changes.
            Assert.All(p, pb => Assert.False(pb.ValueChangeTracked));
            p[0].ValueObject = "FR";
            p[1].ProposalMultiSelection = new SortedSet<int> { 0, 2 };
            p[3].ValueObject = 42;
            string message;
            // Amount is still null, so validation fails with the subclass message.
            Assert.False(source.ValidateParameters(out message));
            Assert.Equal("Amount is missing", message);
            p[2].ValueObject = 1234.5m;
            Assert.True(source.ValidateParameters(out message));

            // Ids appears twice because each selected entry gets its own element. Secret, the
            // hidden parameter, is absent from this output, while passing true produces six
            // elements.
            XDocument doc = source.SerializeParameterValues(false);
            Assert.Equal(new[] { "Country", "Ids", "Ids", "Amount", "Rate" }, doc.Root.Elements().Select(e => e.Attribute("Name").Value));
            Assert.Equal(6, source.SerializeParameterValues(true).Root.Elements().Count());

            var target = new ListProvider();
            ParameterBase[] q = target.ProvideParameters();
            // Applying the XML to freshly created parameters of a second provider restores the
            // country code, the selection indexes {0, 2} and the amount.
            target.ApplySerializedParameterValues(doc);
            Assert.Equal("FR", q[0].ValueObject);
            Assert.Equal(new[] { 0, 2 }, q[1].ProposalMultiSelection);
            Assert.Equal(1234.5m, q[2].ValueObject);

            q[2].SetNull();
            // The fourth element, after Country and two Ids entries, is Amount, which now carries
            // SetNull="true" instead of a value.
            Assert.Equal("true", target.SerializeParameterValues(false).Root.Elements().ElementAt(3).Attribute("SetNull").Value);

            var german = new ListProvider("de-DE");
            ParameterBase[] r = german.ProvideParameters();
            // The de-DE provider still reads 2.5 as two and a half, a value on Rate's list, so
            // serialized values are not parsed with the provider culture.
            german.ApplySerializedParameterValues(XDocument.Parse("<Parameters><Parameter Name='Rate'>2.5</Parameter></Parameters>"));
            Assert.Equal(2.5m, r[4].ValueObject);
        }

        [Fact]
        public void ApplyingRejectsUnknownNonNullableAndUnlistedValues()
        {
            var provider = new ListProvider();
            // Validation before ProvideParameters has no parameters to check and throws
            // ApplicationException.
            Assert.Throws<ApplicationException>(() => provider.ValidateParameters(out _));
            provider.ProvideParameters();

            // A root element other than Parameters is rejected.
            Assert.Throws<ArgumentException>(() => provider.ApplySerializedParameterValues(XDocument.Parse("<Values />")));
            var unknown = Assert.Throws<ArgumentException>(() => provider.ApplySerializedParameterValues(XDocument.Parse("<Parameters><Parameter Name='Nope'>1</Parameter></Parameters>")));
            Assert.Contains("cannot be found", unknown.Message);
            var notNullable = Assert.Throws<ArgumentException>(() => provider.ApplySerializedParameterValues(XDocument.Parse("<Parameters><Parameter Name='Country' SetNull='true' /></Parameters>")));
            Assert.Contains("is not nullable", notNullable.Message);
            // XX is not a value in Country's proposal list; the cause arrives as the inner
            // exception of an ApplicationException.
            var unlisted = Assert.Throws<ApplicationException>(() => provider.ApplySerializedParameterValues(XDocument.Parse("<Parameters><Parameter Name='Country'>XX</Parameter></Parameters>")));
            Assert.Contains("not on the proposal list", unlisted.InnerException.Message);
        }
    }
}
