/*
 * Builds the sample report data set. ProvideParametersInternal declares four parameters in a fixed
 * order, and the private properties read them back by that index. ValidateParametersInternal
 * rejects a negative minimum amount. ProvideReportData reads the embedded XML and keeps Customer
 * elements that pass the country and active filters. It gives each kept customer only the orders
 * that pass the date and amount filters, then appends all Product elements. The abort flag is
 * checked before each customer, and progress is reported once per kept customer. The result is a
 * SalesReport, the type GetReportDataType announces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SOLRALOR.Q7.Base;

namespace SOLRALOR.Q7.Samples
{
    /// <summary>
    /// Sample report data provider: customers with their orders and address, and products, read
    /// from a data set embedded in this assembly and filtered by the parameters.
    /// </summary>
    [ProviderInfo("{32458683-F1B5-4B32-9EFE-C63DCB2F0F05}", "Customers and orders")]
    public class SampleProvider : ProviderBase
    {
        public SampleProvider(string[] connectionStrings, Dictionary<string, string> extraSettings, IFormatProvider formatProvider, string[] twoLetterISOLanguageNames)
            : base(connectionStrings, extraSettings, formatProvider, twoLetterISOLanguageNames)
        {
        }

        /// <summary>
        /// The indexes must match the array order in ProvideParametersInternal. Reordering that
        /// array makes these casts throw InvalidCastException.
        /// </summary>
        private ParameterString Countries { get { return (ParameterString)parameters[0]; } }
        private ParameterDateNullable OrdersFrom { get { return (ParameterDateNullable)parameters[1]; } }
        private ParameterDecimalNullable MinAmount { get { return (ParameterDecimalNullable)parameters[2]; } }
        private ParameterBoolean ActiveOnly { get { return (ParameterBoolean)parameters[3]; } }

        protected override ParameterBase[] ProvideParametersInternal()
        {
            var countries = new ParameterString("Countries", FormatProvider) { Nullable = true, Title = "Countries", Hint = "None selected means all countries" };
            countries.SetProposalModeProperties(false, true);
            var list = new DualList<string, string>();
            list.Add("Germany", "DE");
            list.Add("France", "FR");
            list.Add("United States", "US");
            countries.UpdateValueProposalsList(list);

            return new ParameterBase[]
            {
                countries,
                new ParameterDateNullable("OrdersFrom", FormatProvider) { Title = "Orders from" },
                new ParameterDecimalNullable("MinAmount", FormatProvider) { Title = "Minimum amount" },
                new ParameterBoolean("ActiveOnly", FormatProvider) { Title = "Active customers only" },
            };
        }

        protected override bool ValidateParametersInternal(out string message)
        {
            // A negative minimum such as -5 fails with this message; zero or more passes, and
            // ValidateParametersInternal returns true exactly when the message is null.
            message = MinAmount.Value < 0 ? "The minimum amount must not be negative" : null;
            return message == null;
        }

        public override Type GetReportDataType()
        {
            return typeof(SalesReport);
        }

        public override object ProvideReportData(LoadProgressDelegate progressCallback)
        {
            XDocument doc;
            // The name must equal the embedded resource name exactly. Otherwise
            // GetManifestResourceStream returns null and XDocument.Load fails.
            using (var stream = GetType().Assembly.GetManifestResourceStream("SampleData.xml"))
            {
                doc = XDocument.Load(stream);
            }
            // An empty array turns the country filter off, as the Length test below shows.
            string[] countries = Countries.GetValuesByProposalSelection(false);
            var report = new SalesReport();
            long count = 0;
            // The flag is reset before the loop, which checks WantAbort before each customer.
            wantAbort = false;

            foreach (XElement c in doc.Root.Elements("Customer"))
            {
                if (WantAbort)
                {
                    // An abort discards the customers collected so far and returns no report at
                    // all.
                    return null;
                }
                // Explicit casts of XAttribute to int, DateTime, decimal or bool throw when the
                // attribute is missing or not in XML format. A string cast gives null instead.
                var customer = new Customer
                {
                    Id = (int)c.Attribute("Id"),
                    Name = (string)c.Attribute("Name"),
                    Country = (string)c.Attribute("Country"),
                    Since = (DateTime)c.Attribute("Since"),
                    Credit = (decimal)c.Attribute("Credit"),
                    Active = (bool)c.Attribute("Active"),
                    Address = c.Attribute("City") == null ? null : new Address { Street = (string)c.Attribute("Street"), City = (string)c.Attribute("City") },
                };
                // With a selection of ["X"], a customer whose Country is "Y" is skipped. With
                // ActiveOnly set, inactive customers are skipped. Skipped customers report no
                // progress.
                if ((countries.Length > 0 && !countries.Contains(customer.Country)) || (ActiveOnly.Value && !customer.Active))
                {
                    continue;
                }
                // Both order limits are inclusive and independent. With MinAmount 100, an order of
                // 100 stays and one of 99.99 is dropped. A customer whose orders are all filtered
                // out is still kept, with an empty list.
                customer.Orders.AddRange(c.Elements("Order")
                    .Select(o => new Order { Number = (int)o.Attribute("Number"), Date = (DateTime)o.Attribute("Date"), Amount = (decimal)o.Attribute("Amount"), Product = (string)o.Attribute("Product") })
                    .Where(o => (OrdersFrom.IsNull || o.Date >= OrdersFrom.Value) && (MinAmount.IsNull || o.Amount >= MinAmount.Value)));
                report.Customers.Add(customer);
                // The pre-increment makes the first report 1, and the count covers kept customers
                // only, not all Customer elements read.
                progressCallback?.Invoke(this, ++count);
            }

            // Products are neither filtered by the parameters nor checked for abort; all Product
            // elements are appended after the customers.
            report.Products.AddRange(doc.Root.Elements("Product").Select(p => new Product
            {
                Code = (string)p.Attribute("Code"),
                Name = (string)p.Attribute("Name"),
                Price = (decimal)p.Attribute("Price"),
                Thumbnail = p.Attribute("Thumbnail") == null ? null : Enumerable.Range(0, p.Attribute("Thumbnail").Value.Length / 2)
                    .Select(i => byte.Parse(p.Attribute("Thumbnail").Value.Substring(i * 2, 2), NumberStyles.HexNumber)).ToArray(),
            }));
            return report;
        }
    }

    /// <summary>
    /// The object ProvideReportData returns: the filtered customers with their orders and
    /// addresses, plus all products.
    /// </summary>
    public class SalesReport
    {
        public List<Customer> Customers { get; } = new List<Customer>();
        public List<Product> Products { get; } = new List<Product>();
    }

    public class Customer
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Country { get; set; }
        public DateTime Since { get; set; }
        public decimal Credit { get; set; }
        public bool Active { get; set; }
        public List<Order> Orders { get; } = new List<Order>();
        [SingletonDataObjectReference]
        public Address Address { get; set; }
    }

    public class Order
    {
        public int Number { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public string Product { get; set; }
    }

    public class Address
    {
        public string Street { get; set; }
        public string City { get; set; }
    }

    public class Product
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public byte[] Thumbnail { get; set; }
    }
}
