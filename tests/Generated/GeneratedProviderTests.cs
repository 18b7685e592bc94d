/*
 * Runs generated providers against the PostgreSQL test data that GeneratedDatabase creates once
 * for the class. Apart from the refusal test, every test hands a static scenario to
 * InSecondDomain. Each scenario creates providers through Create, changes their parameters, and
 * checks validation, report data or test commands against the known rows. The expected values
 * follow from those rows: regions 1 to 3, and customers Alpha and Beta in region 2 with Gamma in
 * region 1. Orders 1 and 2 belong to Alpha, 3 to Beta and 4 to Gamma.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using SOLRALOR.Q7.Base;
using Xunit;
using static SOLRALOR.Q7.Tests.Generated.GeneratedProviders;

namespace SOLRALOR.Q7.Tests.Generated
{
    public class GeneratedProviderTests : IClassFixture<GeneratedDatabase>
    {
        [Fact]
        public void RefusesTheTestRunnerAsHost()
        {
            // Outside the second domain the provider refuses to be created. The exception comes
            // wrapped in TargetInvocationException, so its inner exception carries the type and
            // message.
            var refused = Assert.Throws<TargetInvocationException>(() => Create<GeneratedTestProvider>(GeneratedTestProvider.Id));
            Assert.IsType<InvalidOperationException>(refused.InnerException);
            Assert.Contains("hosted by the original software product", refused.InnerException.Message);
        }

        [Fact]
        public void ProvidesParametersFromTheConfig() { InSecondDomain(ProvidesParametersScenario); }

        /// <summary>
        /// Scenarios are static, so the delegate passed to the second domain has no target object
        /// to transfer.
        /// </summary>
        private static void ProvidesParametersScenario()
        {
            using (var provider = Create<GeneratedTestProvider>(GeneratedTestProvider.Id))
            {
                ParameterBase[] p = provider.ProvideParameters();
                // Six parameters of fixed types in config order; the indexes below rely on that
                // order.
                Assert.Equal(new[] { typeof(ParameterInt32), typeof(ParameterInt32Nullable), typeof(ParameterDecimalNullable), typeof(ParameterInt32Nullable), typeof(ParameterString), typeof(ParameterDateNullable) },
                    p.Select(pb => pb.GetType()));
                Assert.Equal("Region", p[0].Title);
                Assert.Equal("Sales region", p[0].Hint);
                // Region defaults to 2 and its proposals are the three region names. The customer
                // proposals Alpha and Beta are the customers of region 2, and the customer value
                // itself starts null.
                Assert.Equal(2, p[0].ValueObject);
                Assert.Equal(new[] { "North", "South", "Closed" }, p[0].ValueProposalKeys);
                Assert.Equal(new[] { "Alpha", "Beta" }, p[1].ValueProposalKeys);
                Assert.True(p[1].IsNull);
                Assert.False(p[2].IsUIVisible);
                Assert.True(p[3].AllowMultiselectFromProposals);
                // p[3] allows multi selection; its keys and the list-box height factor 1.5 come
                // from the config.
                Assert.Equal(new[] { "Active", "?" }, p[3].ValueProposalKeys);
                Assert.Equal(1.5, p[3].ListBoxHeightFactor);
                Assert.Equal(30, p[4].MaxInputLen);
                Assert.Equal("%", p[4].ValueObject);
                // Serialization with true lists every parameter; the test only requires Region to
                // appear before Customer, whose proposals depend on it.
                var order = provider.SerializeParameterValues(true).Root.Elements().Select(e => e.Attribute("Name").Value).ToList();
                Assert.True(order.IndexOf("Region") < order.IndexOf("Customer"));
            }
            // With German as the project language, titles and proposal keys come out translated.
            using (var provider = Create<GeneratedTestProvider>(GeneratedTestProvider.Id, tLanguage.de))
            {
                ParameterBase[] p = provider.ProvideParameters();
                Assert.Equal("Gebiet", p[0].Title);
                Assert.Equal("Aktiv", p[3].ValueProposalKeys[0]);
            }
        }

        [Fact]
        public void ValidatesAndRefreshesDependentProposals() { InSecondDomain(ValidatesScenario); }

        private static void ValidatesScenario()
        {
            using (var provider = Create<GeneratedTestProvider>(GeneratedTestProvider.Id))
            {
                ParameterBase[] p = provider.ProvideParameters();
                string message;
                // The defaults pass validation and leave the message null.
                Assert.True(provider.ValidateParameters(out message));
                Assert.Null(message);

                // Region 1 reduces the customer proposals to Gamma, its only customer. Validation
                // both refreshes this dependent list and reports the negative minimum amount.
                p[0].ValueObject = 1;
                p[2].ValueObject = -1m;
                Assert.False(provider.ValidateParameters(out message));
                Assert.Equal(new[] { "Gamma" }, p[1].ValueProposalKeys);
                Assert.Equal("The minimum amount must not be negative", message);

                // Region 3 has no customers, so the list is emptied and a second message is
                // appended on a new line.
                p[0].ValueObject = 3;
                Assert.False(provider.ValidateParameters(out message));
                Assert.Equal("The minimum amount must not be negative" + Environment.NewLine + "Invalid selection", message);
                Assert.Empty(p[1].ValueProposalKeys);
            }
            using (var provider = Create<GeneratedTestProvider>(GeneratedTestProvider.Id, tLanguage.de))
            {
                // The validation message is translated to German as well.
                provider.ProvideParameters()[2].ValueObject = -1m;
                provider.ValidateParameters(out string message);
                Assert.Equal("Der Mindestbetrag darf nicht negativ sein", message);
            }
        }

        [Fact]
        public void ProvidesNestedDataWithProgressAndAbort() { InSecondDomain(ProvidesDataScenario); }

        private static void ProvidesDataScenario()
        {
            using (var provider = Create<GeneratedTestProvider>(GeneratedTestProvider.Id))
            {
                ParameterBase[] p = provider.ProvideParameters();
                var progress = new List<long>();
                // With Region 2 the report holds Alpha and Beta, each with its tags and orders
                // nested inside; Beta has no tags and a null rating.
                var data = (CustomerReport)provider.ProvideReportData((sender, count) => progress.Add(count));

                Assert.Equal(new[] { "Alpha", "Beta" }, data.Customers.Select(c => c.Name));
                Customer alpha = data.Customers[0], beta = data.Customers[1];
                Assert.Equal(new[] { "vip", "export" }, alpha.Tags.Select(t => t.Label));
                Assert.Equal(new[] { 1, 2 }, alpha.Orders.Select(o => o.Id));
                Assert.Equal(new DateTime(2020, 1, 1), alpha.Since);
                Assert.Equal("first", alpha.Orders[0].Note);
                Assert.Null(alpha.Orders[1].Note);
                Assert.Empty(beta.Tags);
                Assert.Null(beta.Rating);
                // Status 1 shows as Active and status 2 as Other; TranslateProperty returns the
                // configured text for a tag label.
                Assert.Equal("Active", alpha.StatusText);
                Assert.Equal("Other", beta.StatusText);
                Assert.Equal("Very important", ((ProviderContext)provider).TranslateProperty(alpha.Tags[0], "LabelText", alpha.Tags[0].Label));
                // Totals count Alpha's orders 1 and 2 plus Beta's order 3, three in all, and
                // report the isolation level the query ran under. The progress callback received
                // 2, 4 and 6.
                Assert.Equal(3, data.Totals.OrderCount);
                Assert.Equal(2, data.Totals.Region);
                Assert.Equal("repeatable read", data.Totals.IsolationLevel);
                Assert.Equal(new long[] { 2, 4, 6 }, progress);

                // Selecting only the first status proposal and a minimum amount of 200 leaves
                // Alpha alone, with order 2, the only order above 200 at 250.5.
                p[3].ProposalMultiSelection = new SortedSet<int> { 0 };
                p[2].ValueObject = 200m;
                data = (CustomerReport)provider.ProvideReportData(null);
                Assert.Equal("Alpha", data.Customers.Single().Name);
                Assert.Equal(2, data.Customers[0].Orders.Single().Id);

                // A callback that sets WantAbort makes ProvideReportData return null.
                Assert.Null(provider.ProvideReportData((sender, count) => sender.WantAbort = true));

                // Delta is inserted into region 2 so the refresh can show a new row; the finally
                // block deletes it, keeping the shared data as other scenarios expect.
                Execute("INSERT INTO q7test.customer VALUES (4, 2, 'Delta', 1, NULL, '2024-01-01')");
                try
                {
                    Assert.True(provider.RefreshReportData(data, null));
                    Assert.Contains(data.Customers, c => c.Name == "Delta");
                }
                finally
                {
                    Execute("DELETE FROM q7test.customer WHERE id = 4");
                }
                // Refreshing an object that is not this provider's report type is rejected.
                Assert.Throws<ArgumentException>(() => provider.RefreshReportData(new object(), null));
            }
        }

        [Fact]
        public void RunsWithoutExplicitTransactionsAndReadsDefaultsInvariantly() { InSecondDomain(NoTransactionScenario); }

        private static void NoTransactionScenario()
        {
            using (var provider = Create<NoTransactionProvider>(NoTransactionProvider.Id))
            {
                provider.ProvideParameters();
                var data = (CustomerReport)provider.ProvideReportData(null);
                // Without explicit transactions the query reports read committed, and the default
                // Region here is 1.
                Assert.Equal("read committed", data.Totals.IsolationLevel);
                Assert.Equal(1, data.Totals.Region);
            }
            using (var provider = Create<NoTransactionProvider>(NoTransactionProvider.Id, cultureName: "de-DE"))
            {
                ParameterBase[] p = provider.ProvideParameters();
                // Under de-DE the config defaults still come out as 150.5 and the expected date,
                // so they are not parsed with the provider culture.
                Assert.Equal(150.5m, p[1].ValueObject);
                Assert.Equal(new DateTime(2024, 12, 31), p[2].ValueObject);
            }
        }

        [Fact]
        public void TestCommandsOnlyInTestInstances() { InSecondDomain(TestCommandScenario); }

        private static void TestCommandScenario()
        {
            using (var provider = Create<GeneratedTestProvider>(GeneratedTestProvider.Id))
            {
                // Without the test-instance setting, TailorToDataClass throws.
                Assert.Throws<InvalidOperationException>(() => provider.TailorToDataClass("Order"));
            }
            using (var provider = Create<GeneratedTestProvider>(GeneratedTestProvider.Id, testInstance: true))
            {
                object handle = provider.TailorToDataClass("Order");
                ParameterBase customerId = provider.ProvideParameters().Single(pb => pb.Name == "CustomerId");
                customerId.ValueObject = 1;
                // The Order command for CustomerId 1 returns that customer's order ids 1 and 2.
                Assert.Equal(new object[] { 1, 2 }, ReadFirstColumn(provider.CreateCommand(handle)));

                // Tailoring to the Customer parameter leaves only Region among the parameters.
                // With its default 2, the command returns customers 1 and 2.
                handle = provider.TailorToParameter("Customer");
                Assert.Equal(new[] { "Region" }, provider.ProvideParameters().Select(pb => pb.Name));
                Assert.Equal(new object[] { 1, 2 }, ReadFirstColumn(provider.CreateCommand(handle)));
            }
        }

        private static List<object> ReadFirstColumn(DbCommand command)
        {
            var values = new List<object>();
            // The connection is opened only around the read and closed in finally, even when
            // reading fails.
            command.Connection.Open();
            try
            {
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        values.Add(reader.GetValue(0));
                    }
                }
            }
            finally
            {
                command.Connection.Close();
            }
            return values;
        }
    }
}
