/*
 * Builds a test data provider whose configuration text is looked up by provider id in
 * GeneratedProviders.Baked and passed to ProviderGeneratedBase as a UTF-8 stream, along with the
 * object model it fills. The base class calls CreateDataObject to build an object of a named data
 * class from an array of values, then AddDataObject to attach it to its master object. Customers
 * go into the report root, tags and orders into their customer, and one Totals into the report.
 * NoTransactionProvider reuses the same mapping under a second id, which selects a second baked
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using SOLRALOR.Q7.Base;

namespace SOLRALOR.Q7.Tests.Generated
{
    /// <summary>
    /// A provider as the code generator writes one: its DataProvider configuration is baked in
    /// (here by GeneratedProviders.Bake), and its data classes are filled through
    /// CreateDataObject/AddDataObject.
    /// </summary>
    [ProviderInfo(Id, "Customers with tags and orders")]
    public class GeneratedTestProvider : ProviderGeneratedBase<BufferedNpgsqlConnection>
    {
        /// <summary>
        /// Used twice: as the id in the ProviderInfo attribute and, through the protected
        /// constructor, as the key that picks the baked configuration.
        /// </summary>
        public const string Id = "{4061DC44-6F59-441C-900E-E5758E48257C}";

        public GeneratedTestProvider(string[] connectionStrings, Dictionary<string, string> extraSettings, IFormatProvider formatProvider, string[] twoLetterISOLanguageNames)
            : this(connectionStrings, extraSettings, formatProvider, twoLetterISOLanguageNames, Id)
        {
        }

        /// <summary>
        /// Lets a subclass pass its own id, so it changes which configuration is read but not how
        /// objects are built.
        /// </summary>
        protected GeneratedTestProvider(string[] connectionStrings, Dictionary<string, string> extraSettings, IFormatProvider formatProvider, string[] twoLetterISOLanguageNames, string id)
            : base(connectionStrings, extraSettings, formatProvider, twoLetterISOLanguageNames, new MemoryStream(Encoding.UTF8.GetBytes(GeneratedProviders.Baked[id])))
        {
        }

        public override Type GetReportDataType()
        {
            return typeof(CustomerReport);
        }

        /// <summary>
        /// Values are cast directly, so each one must already have the exact runtime type. A boxed
        /// long for an int, or a null anywhere except Rating, would throw. Any class name other
        /// than Customer, Tag or Order builds a Totals: the values (3, "ReadCommitted", 1) give
        /// OrderCount 3, IsolationLevel "ReadCommitted" and Region 1.
        /// </summary>
        protected override object CreateDataObject(string className, object masterObject, object[] v)
        {
            switch (className)
            {
                case "Customer": return new Customer(this) { Id = (int)v[0], Name = (string)v[1], Status = (int)v[2], Rating = (decimal?)v[3], Since = (DateTime)v[4] };
                case "Tag": return new Tag { Id = (int)v[0], Label = (string)v[1] };
                case "Order": return new Order { Id = (int)v[0], Amount = (decimal)v[1], Ordered = (DateTime)v[2], Note = (string)v[3] };
                default: return new Totals { OrderCount = (int)v[0], IsolationLevel = (string)v[1], Region = (int)v[2] };
            }
        }

        /// <summary>
        /// The master depends on the class: customers and totals hang on the report root, tags and
        /// orders on their customer. Totals is assigned rather than added, so a second Totals
        /// replaces the first.
        /// </summary>
        protected override void AddDataObject(string className, object masterObject, object dataObject)
        {
            switch (className)
            {
                case "Customer": ((CustomerReport)masterObject).Customers.Add((Customer)dataObject); break;
                case "Tag": ((Customer)masterObject).Tags.Add((Tag)dataObject); break;
                case "Order": ((Customer)masterObject).Orders.Add((Order)dataObject); break;
                default: ((CustomerReport)masterObject).Totals = (Totals)dataObject; break;
            }
        }

        /// <summary>
        /// These three make the base's protected test hooks callable from tests; CreateCommand
        /// passes null as the second argument.
        /// </summary>
        public object TailorToDataClass(string dataClassName) { return TailorToDataClassTestCommand(dataClassName); }
        public object TailorToParameter(string parameterName) { return TailorToParameterTestCommand(parameterName); }
        public DbCommand CreateCommand(object handle) { return CreateTestCommand(handle, null); }
    }

    [ProviderInfo(Id, "Totals without explicit transactions")]
    public class NoTransactionProvider : GeneratedTestProvider
    {
        /// <summary>
        /// new hides the inherited Id, so this class's attribute and constructor use this id and
        /// read their own baked configuration.
        /// </summary>
        public new const string Id = "{A01F199C-BA99-4110-91CE-6DF1DA4151FD}";

        public NoTransactionProvider(string[] connectionStrings, Dictionary<string, string> extraSettings, IFormatProvider formatProvider, string[] twoLetterISOLanguageNames)
            : base(connectionStrings, extraSettings, formatProvider, twoLetterISOLanguageNames, Id)
        {
        }
    }

    public class CustomerReport
    {
        public List<Customer> Customers { get; } = new List<Customer>();
        /// <summary>
        /// Marks Totals as a single referenced object instead of a list, matching the assignment in
        /// AddDataObject.
        /// </summary>
        [SingletonDataObjectReference]
        public Totals Totals { get; set; }
    }

    public class Customer
    {
        private readonly ProviderContext context;

        public Customer(ProviderContext context) { this.context = context; }

        public int Id { get; set; }
        public string Name { get; set; }
        public int Status { get; set; }
        public decimal? Rating { get; set; }
        public DateTime Since { get; set; }
        /// <summary>
        /// Computed on every read by handing this object, the property name and the numeric Status
        /// to the context.
        /// </summary>
        public string StatusText { get { return context.TranslateProperty(this, "StatusText", Status); } }
        public List<Tag> Tags { get; } = new List<Tag>();
        public List<Order> Orders { get; } = new List<Order>();

        /// <summary>
        /// Equality and hash use Id alone, so two customers with the same Id count as one in sets
        /// even if other fields differ.
        /// </summary>
        public override bool Equals(object obj) { return obj is Customer c && c.Id == Id; }
        public override int GetHashCode() { return Id; }
    }

    public class Tag
    {
        public int Id { get; set; }
        public string Label { get; set; }
    }

    public class Order
    {
        public int Id { get; set; }
        public decimal Amount { get; set; }
        public DateTime Ordered { get; set; }
        public string Note { get; set; }
    }

    public class Totals
    {
        public int OrderCount { get; set; }
        public string IsolationLevel { get; set; }
        public int Region { get; set; }
    }
}
