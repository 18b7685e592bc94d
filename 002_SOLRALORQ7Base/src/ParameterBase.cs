/*
 * Defines typed query parameters that hold a value, convert objects or text into it, tell bound
 * editors about changes, and render the value as an SQL literal. ParameterBase is the untyped
 * view. Parameter<T> stores the value, an optional key/value proposal list and, for multiselect, a
 * sorted set of positions into that list. Setting the selection writes the lowest selected
 * proposal into Value, and replacing the list drops positions past its end.
 * UpdateValueProposalsList swaps in a new list and carries the old selection or value over by
 * matching entries. Subclasses fix conversion, null handling and DbType, and
 * ParameterFromActualValue wraps one runtime value of a given Type without proposals.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.ComponentModel;

namespace SOLRALOR.Q7.Base
{
    #region ParameterBase<T>
    #region ParameterBase
    /// <summary>
    /// Untyped view of a parameter, used by providers, SqlHelper and the UI. Bound editors refresh
    /// only through PropertyChanged.
    /// </summary>
    public abstract class ParameterBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Protected so that Parameter&lt;T&gt; can expose a public setter while ParameterBase
        /// keeps its own setter internal.
        /// </summary>
        protected bool isUIVisible = true;
        /// <summary>
        /// Written only by the Parameter&lt;T&gt; constructor: 5 for the boolean types and 50 for
        /// the decimal and date types shown here. ParameterFromActualValue leaves it at 0.
        /// </summary>
        protected int maxInputLen;

        /// <summary>
        /// ListBoxHeightFactor starts at 1.0, so a proposal list gets its unscaled height unless a
        /// caller changes it.
        /// </summary>
        protected ParameterBase(string name, IFormatProvider formatProvider)
        {
            Name = name;
            FormatProvider = formatProvider;
            ListBoxHeightFactor = 1.0;
        }

        /// <summary>
        /// Raised with the names "ValueObject", "IsNull", "ValueProposalKeys" and
        /// "ValueProposalValues". These are members of this untyped class, so a binding made
        /// through ParameterBase resolves them.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; private set; }
        /// <summary>
        /// Culture used by the ValueObject setter to convert text.
        /// </summary>
        public IFormatProvider FormatProvider { get; private set; }
        public string Title { get; set; }
        /// <summary>
        /// Tooltip; null or empty means none.
        /// </summary>
        public string Hint { get; set; }
        /// <summary>
        /// Multiplies the height of a proposal list in the UI.
        /// </summary>
        public double ListBoxHeightFactor { get; set; }
        /// <summary>
        /// Hidden parameters are not provided to the UI and serialized only on request.
        /// </summary>
        public bool Hidden { get; set; }
        /// <summary>
        /// Parameter&lt;T&gt; hides this with a public setter that writes the same field. Neither
        /// setter raises PropertyChanged.
        /// </summary>
        public bool IsUIVisible { get { return isUIVisible; } internal set { isUIVisible = value; } }
        public int MaxInputLen { get { return maxInputLen; } }
        /// <summary>
        /// True only in the nullable subclasses and, by constructor argument, in
        /// ParameterFromActualValue. It decides whether SetNull clears the value and what
        /// UpdateValueProposalsList falls back to.
        /// </summary>
        public bool Nullable { get; protected set; }
        /// <summary>
        /// Set by every value change, reset by ProvideParameters and ValidateParameters.
        /// </summary>
        public bool ValueChangeTracked { get; internal set; }
        /// <summary>
        /// These two flags change only through SetProposalModeProperties. They control whether
        /// ProposalMultiSelection returns anything and which branch UpdateValueProposalsList takes.
        /// </summary>
        public bool AllowEnterOtherValue { get; private set; }
        public bool AllowMultiselectFromProposals { get; private set; }

        public abstract DbType DbType { get; }
        public virtual bool IsNull { get { return false; } }
        public virtual bool HasTimePortion { get { return false; } }
        public abstract Type ValueType { get; }
        public abstract Type ValueBaseType { get; }
        /// <summary>
        /// In Parameter&lt;T&gt; the setter converts the incoming object with FormatProvider and
        /// then goes through Value, so change notification and tracking still apply.
        /// </summary>
        public abstract object ValueObject { get; set; }
        public virtual string[] ValueProposalKeys { get { return null; } }
        public virtual object[] ValueProposalValues { get { return null; } }
        public virtual bool HasProposals { get { return false; } }
        /// <summary>
        /// Holds positions in the proposal list. Parameter&lt;T&gt; returns null when there are no
        /// proposals or multiselect is off.
        /// </summary>
        public abstract SortedSet<int> ProposalMultiSelection { get; set; }

        public abstract DualListBase CreateValueProposalsList();
        public abstract void UpdateValueProposalsList(DualListBase list);
        /// <summary>
        /// Returns text ready to embed in SQL, with "NULL" for a null value. The flag only matters
        /// for multiselect parameters that have no proposal list.
        /// </summary>
        public abstract string GetCurrentValueAsSqlLiteral(bool throwIfUnavailable);
        public abstract object ConvertToValueObject(object fromObject, IFormatProvider formatProvider);

        /// <summary>
        /// Does nothing on types that cannot hold null.
        /// </summary>
        public virtual void SetNull()
        {
        }

        /// <summary>
        /// Does not raise PropertyChanged and leaves any stored selection untouched, so set these
        /// before assigning proposals.
        /// </summary>
        public void SetProposalModeProperties(bool allowEnterOtherValue, bool allowMultiselectFromProposals)
        {
            AllowEnterOtherValue = allowEnterOtherValue;
            AllowMultiselectFromProposals = allowMultiselectFromProposals;
        }

        /// <summary>
        /// With no subscribers the null-conditional call does nothing.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    #endregion // ParameterBase

    #region DualListBase
    /// <summary>
    /// Lets untyped callers get a list from CreateValueProposalsList, fill it with AddObjects and
    /// hand it back to UpdateValueProposalsList without knowing T.
    /// </summary>
    public abstract class DualListBase
    {
        public abstract void AddObjects(object key, object value);
        public abstract int Count { get; }
    }
    #endregion // DualListBase

    #region Parameter
    public abstract class Parameter<T>
        : ParameterBase
    {
        /// <summary>
        /// True for the date types through ParameterDateBase and false for the boolean and decimal
        /// types.
        /// </summary>
        private bool quoteSqlLiteral;
        private T valueInternal;
        private DualList<string, T> valueProposalsListInternal;
        /// <summary>
        /// Stays null until a selection is first assigned; the ProposalMultiSelection getter
        /// reports that as an empty set.
        /// </summary>
        private SortedSet<int> proposalMultiSelection; // numbers are positions in 'valueProposalsListInternal'
        
        #region Constructors
        internal Parameter(string name, int maxInputLen, IFormatProvider formatProvider, bool quoteSqlLiteral)
            : base(name, formatProvider)
        {
            this.maxInputLen = maxInputLen;
            this.quoteSqlLiteral = quoteSqlLiteral;
        }
        #endregion // Constructors

        #region Method Definitions
        /// <summary>
        /// Uses the invariant culture, whatever FormatProvider is, so a decimal 1234.5 always
        /// renders as 1234.5. When quoting is on, apostrophes are doubled: O'Brien becomes
        /// 'O''Brien'.
        /// </summary>
        protected virtual string GetValueAsSqlLiteral(T value)
        {
            String s = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (quoteSqlLiteral)
                s = "'" + s.Replace("'", "''") + "'";
            return s;
        }
        #endregion // Method Definitions

        #region Abstract Methods
        /// <summary>
        /// Converts without assigning anything. Each subclass decides how null and empty text are
        /// handled.
        /// </summary>
        public abstract T ConvertToValue(object fromObject, IFormatProvider formatProvider);
        #endregion // Abstract Methods

        #region Properties
        /// <summary>
        /// Writes the field directly and raises no change notification.
        /// </summary>
        public new bool IsUIVisible { get { return base.IsUIVisible; } set { isUIVisible = value; } }

        public virtual T Value
        {
            get
            {
                return valueInternal;
            }
            set
            {
                // An equal or both-null assignment returns here, without a notification and
                // without setting ValueChangeTracked. For Nullable<T> the null test is HasValue,
                // and Equals compares the underlying values.
                if (valueInternal == null && value == null || valueInternal != null && valueInternal.Equals(value)) return;
            
                // Captured before the assignment because IsNull in the nullable subclasses is
                // computed from Value.
                bool wasNull = IsNull;
                valueInternal = value;
                NotifyPropertyChanged("ValueObject");
                ValueChangeTracked = true;
                // "IsNull" is raised only when nullness actually flips, not on every value change.
                if (IsNull != wasNull)
                {
                    NotifyPropertyChanged("IsNull");
            
                    // Clearing goes through the ProposalMultiSelection setter. There an empty set
                    // calls SetNull, which assigns null again and stops at the equality check
                    // above, so the calls do not loop.
                    if (IsNull && HasProposals && AllowMultiselectFromProposals)
                        ProposalMultiSelection = new SortedSet<int>(); // clear
                }
            }
        }

        public override Type ValueType { get { return typeof(T); } }

        /// <summary>
        /// Strips Nullable&lt;&gt;: for bool? it returns bool, for decimal it returns decimal.
        /// </summary>
        public override Type ValueBaseType
        {
            get
            {
                Type valueType = ValueType;
                if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    valueType = valueType.GetGenericArguments()[0];
                return valueType;
            }
        }

        public override object ValueObject
        {
            get { return this.Value; }
            set { this.Value = ConvertToValue(value, FormatProvider); }
        }

        /// <summary>
        /// Both properties build a new array on every read, so editing the returned array changes
        /// nothing.
        /// </summary>
        public override String[] ValueProposalKeys { get { return valueProposalsListInternal == null ? null : valueProposalsListInternal.Keys.ToArray<String>(); } }
        public override object[] ValueProposalValues { get { return valueProposalsListInternal == null ? null : valueProposalsListInternal.Values.Cast<object>().ToArray<object>(); } }

        /// <summary>
        /// True for any assigned list, including an empty one.
        /// </summary>
        public override bool HasProposals { get { return valueProposalsListInternal != null; } }
        /// <summary>
        /// Replacing the list does not change Value. Only stored positions past the new end are
        /// dropped: selection {0,3,5} with a new list of 4 entries becomes {0,3}.
        /// </summary>
        public DualList<String, T> ValueProposalsList
        {
            get { return valueProposalsListInternal; }
            set
            {
                // This is a reference comparison, so assigning a different list with the same
                // content still replaces and notifies.
                if (valueProposalsListInternal == value) return;

                valueProposalsListInternal = value;
                if (valueProposalsListInternal != null && proposalMultiSelection != null)
                    proposalMultiSelection.RemoveWhere(index => index >= valueProposalsListInternal.Count); // clear all selections that are out of range

                NotifyPropertyChanged("ValueProposalKeys");
                NotifyPropertyChanged("ValueProposalValues");
            }
        }
        /// <summary>
        /// The getter returns a copy, so changes to the returned set have no effect until it is
        /// assigned back. It returns null when there are no proposals or multiselect is off.
        /// </summary>
        public override SortedSet<int> ProposalMultiSelection // numbers are positions in 'valueProposalsListInternal'
        {
            get
            {
                if (!HasProposals || !AllowMultiselectFromProposals) return null;
                else if (proposalMultiSelection == null) return new SortedSet<int>();
                return new SortedSet<int>(proposalMultiSelection);
            }
            set
            {
                // Unlike the getter, the setter does not check AllowMultiselectFromProposals, so a
                // selection can be stored while multiselect is off.
                if (!HasProposals) throw new ApplicationException("Cannot use ProposalMultiSelection if HasProposals is false");
                if (value == null) throw new ArgumentNullException("value", "Cannot set ProposalMultiSelection to null");
                // When nothing is stored yet and an empty set is assigned, this check does not
                // return. The code continues and reaches SetNull.
                if (proposalMultiSelection != null && proposalMultiSelection.SetEquals(value)) return; // no change

                // Copying detaches the stored set from the caller's set. An index at or above
                // Count throws before any state changes.
                var sortedValue = new SortedSet<int>(); foreach(int i in value) // check all values and sort
                {
                    if (i >= ValueProposalsList.Count) throw new ArgumentOutOfRangeException("value", "Value for ProposalMultiSelection contains index that is out of range");
                    sortedValue.Add(i);
                }
                proposalMultiSelection = sortedValue;

                // An empty selection clears nullable types and leaves non-nullable values as they
                // were. Otherwise Value becomes the proposal at the lowest position: {4,1} sets
                // Values[1].
                if (sortedValue.Count == 0) SetNull();
                else Value = valueProposalsListInternal.Values[sortedValue.First()]; // here we implicitly update all dependable properties

                // Set even when Value ended up unchanged, so a selection change alone counts as a
                // tracked change.
                ValueChangeTracked = true;
            }
        }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Returns an empty list typed for T, which is what UpdateValueProposalsList expects back.
        /// </summary>
        public override DualListBase CreateValueProposalsList()
        {
            return new DualList<String, T>();
        }
        /// <summary>
        /// The cast throws InvalidCastException if the list was not created for this T.
        /// </summary>
        public override void UpdateValueProposalsList(DualListBase list) // note: without extra overload to avoid boxing of T
        {
            DualList<string, T> dlist = (DualList<string, T>)list;

            if (AllowMultiselectFromProposals)
            {
                // migrate selection (1)
                SortedSet<int> newSelection = new SortedSet<int>(); // stores new positions in list dlist
                // The old selection is read before the list is replaced, because the replacement
                // trims positions against the new list's length.
                SortedSet<int> selection = ProposalMultiSelection;
                if (selection != null && selection.Count > 0 && valueProposalsListInternal != null)
                {
                    // steps:
                    // - translate selection into kay/value-pair (one selection entry in ProposalMultiSelection contains 'null' as value)
                    // - find the index of the value in the newly supplied list
                    // - remember that index in newSelection
                    foreach(var pair in ProposalMultiSelection.Select(idx => new { k = valueProposalsListInternal.Keys[idx], v = valueProposalsListInternal.Values[idx] }))
                        for (int j = 0; j < dlist.Count; j++)
                            if (pair.k == dlist.Keys[j]
                                && (pair.v == null ? dlist.Values[j] == null : pair.v.Equals(dlist.Values[j]))
                                ) { newSelection.Add(j); break; }
                }

                // The list must be assigned before the selection, because the selection setter
                // checks positions against the current list and takes Value from it.
                ValueProposalsList = dlist;

                // migrate selection (2)
                ProposalMultiSelection = newSelection;
            }
            else
            {
                // Single-select path: the new list is assigned first, so the lookup below searches
                // the new entries.
                ValueProposalsList = dlist;

                int i = -1;
                if (valueProposalsListInternal != null) // try migrate value
                {
                    T value = Value;
                    // IndexOf uses default equality on T, and a null Value is never looked up.
                    if (value != null) i = valueProposalsListInternal.Values.IndexOf(value);
                }

                // If Value is found in the new list, it is reassigned, which the equality check
                // turns into a no-op. If it is missing and free entry is not allowed, nullable
                // types are cleared; otherwise the first proposal is taken. An empty list leaves
                // the value as it is. When free entry is allowed, a missing value is kept.
                if (i >= 0) Value = valueProposalsListInternal.Values[i];
                else if (!AllowEnterOtherValue) // select new first value of new list if Value wasn't in list and no custom value supported
                {
                    if (Nullable) SetNull();
                    else if (valueProposalsListInternal != null && valueProposalsListInternal.Count > 0) Value = valueProposalsListInternal.Values[0];
                }
            }
        }

        /// <summary>
        /// Single-select returns one literal. Multiselect joins the selected values in position
        /// order with commas, for example decimal selections 3 and 7 give "3,7". Date selections
        /// give quoted items. A null value or an empty selection gives "NULL".
        /// </summary>
        public override string GetCurrentValueAsSqlLiteral(bool throwIfUnavailable)
        {
            if (!IsNull)
            {
                if (!AllowMultiselectFromProposals) return GetValueAsSqlLiteral(Value); // non-multi
                else
                {
                    T[] values = GetValuesByProposalSelection(throwIfUnavailable);
                    if (values.Length > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        for (int idx = 0; idx < values.Length; idx++)
                        {
                            if (idx > 0) sb.Append(',');
                            sb.Append(GetValueAsSqlLiteral(values[idx]));
                        }
                        return sb.ToString();
                    }
                }

            }
            return "NULL";
        }

        /// <summary>
        /// Delegates to the typed conversion and returns the result boxed; nothing is assigned.
        /// </summary>
        public override object ConvertToValueObject(object fromObject, IFormatProvider formatProvider)
        {
            return ConvertToValue(fromObject, formatProvider);
        }

        /// <summary>
        /// Reads the stored positions directly, not through the getter, so stored positions are
        /// returned even when AllowMultiselectFromProposals is off. Without proposals it either
        /// throws or returns an empty array, depending on the flag.
        /// </summary>
        public T[] GetValuesByProposalSelection(bool throwIfUnavailable)
        {
            if (!HasProposals && throwIfUnavailable) throw new ApplicationException("Cannot use GetValuesByProposalSelection if HasProposals is false");
            if (proposalMultiSelection == null || !HasProposals) return new T[0];

            T[] selection = new T[proposalMultiSelection.Count];
            int pos = 0;
            foreach (int idx in proposalMultiSelection)
                selection[pos++] = valueProposalsListInternal.Values[idx];

            return selection;
        }
        #endregion // Methods
    }
    #endregion // Parameter
    #endregion // ParameterBase<T>

    #region ParameterBoolean
    /// <summary>
    /// Five characters are enough for the text "false".
    /// </summary>
    public class ParameterBoolean : Parameter<bool>
    {
        #region Constructors
        public ParameterBoolean(string name, IFormatProvider formatProvider)
            : base(name, 5, formatProvider, false)
        {
        }
        #endregion // Constructors

        #region Method Definitions
        /// <summary>
        /// Booleans are rendered as the bits 0 and 1 rather than as text.
        /// </summary>
        protected override string GetValueAsSqlLiteral(bool value)
        {
            if (value == false) return "0";
            return "1";
        }

        /// <summary>
        /// An int maps nonzero to true. Other input goes through Boolean.Parse on its text, so
        /// "True" or " false " parse, while "1" or "yes" throw FormatException. formatProvider is
        /// not used, and null throws.
        /// </summary>
        public override bool ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null) throw new ArgumentNullException("fromObject");
            if (fromObject is bool) return (bool)fromObject;
            if (fromObject is int) return ((int)fromObject) != 0;
            return Boolean.Parse(fromObject.ToString());
        }
        #endregion // Method Definitions

        #region Properties
        public override DbType DbType { get { return DbType.Boolean; } }
        #endregion // Properties
    }
    #endregion // ParameterBoolean

    #region ParameterBooleanNullable
    public class ParameterBooleanNullable : Parameter<bool?>
    {
        #region Constructors
        public ParameterBooleanNullable(string name, IFormatProvider formatProvider)
            : base(name, 5, formatProvider, false)
        {
            this.Nullable = true;
        }
        #endregion // Constructors

        #region Method Definitions
        /// <summary>
        /// Non-null values become 0 or 1. A null value falls through to the base formatting.
        /// </summary>
        protected override string GetValueAsSqlLiteral(bool? value)
        {
            if (value != null)
            {
                if (value == false) return "0";
                return "1";
            }
            return base.GetValueAsSqlLiteral(value);
        }

        /// <summary>
        /// Goes through Value, so "ValueObject" and "IsNull" notifications and tracking all apply.
        /// </summary>
        public override void SetNull()
        {
            Value = null;
        }

        /// <summary>
        /// Null or empty text gives null, so clearing an editor's text clears the value. Any other
        /// text must parse as a boolean or throws FormatException.
        /// </summary>
        public override bool? ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null) return null;
            if (fromObject is bool) return (bool)fromObject;
            if (fromObject is bool?) return (bool?)fromObject;
            if (fromObject is int) return ((int)fromObject) != 0;
            if (fromObject is int?) return ((int?)fromObject).Value != 0;
            string s = fromObject.ToString();
            if (string.IsNullOrEmpty(s)) return null;
            return Boolean.Parse(s);
        }
        #endregion // Method Definitions

        #region Properties
        public override DbType DbType { get { return DbType.Boolean; } }

        /// <summary>
        /// Decides null by Value itself, which is what the Value setter compares before and after
        /// an assignment.
        /// </summary>
        public override bool IsNull { get { return Value == null; } }
        #endregion // Properties
    }
    #endregion // ParameterBooleanNullable

    #region ParameterDecimal
    public class ParameterDecimal : Parameter<decimal>
    {
        #region Constructors
        public ParameterDecimal(string name, IFormatProvider formatProvider)
            : base(name, 50, formatProvider, false)
        {
        }
        #endregion // Constructors

        #region Method Definitions
        /// <summary>
        /// Parsing uses the supplied provider with number style, so with the invariant culture
        /// "1,234.5" gives 1234.5. null throws ArgumentNullException.
        /// </summary>
        public override decimal ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null) throw new ArgumentNullException("fromObject");
            if (fromObject is decimal) return (decimal)fromObject;
            return Decimal.Parse(fromObject.ToString(), formatProvider);
        }
        #endregion // Method Definitions

        #region Properties
        public override DbType DbType { get { return DbType.Decimal; } }
        #endregion // Properties
    }
    #endregion // ParameterDecimal

    #region ParameterDecimalNullable
    public class ParameterDecimalNullable : Parameter<decimal?>
    {
        #region Constructors
        public ParameterDecimalNullable(string name, IFormatProvider formatProvider)
            : base(name, 50, formatProvider, false)
        {
            this.Nullable = true;
        }
        #endregion // Constructors

        #region Method Definitions
        public override void SetNull()
        {
            Value = null;
        }

        /// <summary>
        /// Null or empty text gives null. Other text is parsed like ParameterDecimal and throws
        /// FormatException if invalid.
        /// </summary>
        public override decimal? ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null) return null;
            if (fromObject is decimal) return (decimal)fromObject;
            if (fromObject is decimal?) return (decimal?)fromObject;
            string s = fromObject.ToString();
            if (string.IsNullOrEmpty(s)) return null;
            return Decimal.Parse(s, formatProvider);
        }
        #endregion // Method Definitions

        #region Properties
        public override DbType DbType { get { return DbType.Decimal; } }

        public override bool IsNull { get { return Value == null; } }
        #endregion // Properties
    }
    #endregion // ParameterDecimalNullable

    #region ParameterDateBase<T>
    /// <summary>
    /// Passes quoteSqlLiteral true, so every date literal is wrapped in apostrophes. Derived types
    /// report DateTime2 with a time portion unless they override.
    /// </summary>
    public abstract class ParameterDateBase<T>
        : Parameter<T>
    {
        #region Constructors
        internal ParameterDateBase(string name, int maxInputLen, IFormatProvider formatProvider)
            : base(name, maxInputLen, formatProvider, true)
        {
        }
        #endregion // Constructors

        #region Properties
        public override DbType DbType { get { return DbType.DateTime2; } }

        public override bool HasTimePortion { get { return true; } }
        #endregion // Properties
    }
    #endregion // ParameterDateBase<T>

    #region ParameterDateTime
    public class ParameterDateTime : ParameterDateBase<DateTime>
    {
        #region Constructors
        public ParameterDateTime(string name, IFormatProvider formatProvider)
            : base(name, 50, formatProvider)
        {
        }
        #endregion // Constructors

        #region Method Definitions
        /// <summary>
        /// Text is parsed with the supplied culture, and null throws ArgumentNullException.
        /// </summary>
        public override DateTime ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null) throw new ArgumentNullException("fromObject");
            if (fromObject is DateTime) return (DateTime)fromObject;
            return DateTime.Parse(fromObject.ToString(), formatProvider);
        }
        #endregion // Method Definitions
    }
    #endregion // ParameterDateTime

    #region ParameterDate
    /// <summary>
    /// Truncates to midnight both when converting and when assigning Value. Only the setter is
    /// overridden; the getter is inherited.
    /// </summary>
    public class ParameterDate : ParameterDateTime
    {
        #region Constructors
        public ParameterDate(string name, IFormatProvider formatProvider)
            : base(name, formatProvider)
        {
        }
        #endregion // Constructors

        #region Method Definitions
        public override DateTime ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            return base.ConvertToValue(fromObject, formatProvider).Date;
        }
        #endregion // Method Definitions

        #region Properties
        public override Boolean HasTimePortion { get { return false; } }
        /// <summary>
        /// Truncation happens before the base setter, so assigning another time on the same day
        /// counts as no change.
        /// </summary>
        public override DateTime Value { set { base.Value = value.Date; } }
        public override DbType DbType { get { return DbType.Date; } }
        #endregion // Properties
    }
    #endregion // ParameterDate

    #region ParameterDateTimeNullable
    public class ParameterDateTimeNullable
        : ParameterDateBase<DateTime?>
    {
        #region Constructors
        public ParameterDateTimeNullable(string name, IFormatProvider formatProvider)
            : base(name, 50, formatProvider)
        {
            this.Nullable = true;
        }
        #endregion // Constructors

        #region Method Definitions
        public override void SetNull()
        {
            Value = null;
        }

        /// <summary>
        /// Null or empty text gives null, and other text is parsed with the supplied culture.
        /// </summary>
        public override DateTime? ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null) return null;
            if (fromObject is DateTime) return (DateTime)fromObject;
            if (fromObject is DateTime?) return (DateTime?)fromObject;
            String s = fromObject.ToString();
            if (String.IsNullOrEmpty(s)) return null;
            return DateTime.Parse(s, formatProvider);
        }
        #endregion // Method Definitions

        #region Properties
        public override bool IsNull { get { return Value == null; } }
        #endregion // Properties
    }
    #endregion // ParameterDateTimeNullable

    #region ParameterDateNullable
    public class ParameterDateNullable
        : ParameterDateTimeNullable
    {
        #region Constructors
        public ParameterDateNullable(string name, IFormatProvider formatProvider)
            : base(name, formatProvider)
        {
        }
        #endregion // Constructors

        #region Method Definitions
        /// <summary>
        /// Truncates only a non-null result; null passes through unchanged.
        /// </summary>
        public override DateTime? ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            DateTime? val = base.ConvertToValue(fromObject, formatProvider);
            if (val != null) return ((DateTime)val).Date;
            return val;
        }
        #region Values
        public override DateTime? Value
        {
            set
            {
                // Truncates before the base equality check, so times on an already stored day do
                // not notify.
                base.Value = value == null ? (DateTime?)null : value.Value.Date;
            }
        }
        #endregion // Values
        #endregion // Method Definitions

        #region Properties
        public override bool HasTimePortion { get { return false; } }
        public override DbType DbType { get { return DbType.Date; } }
        #endregion // Properties
    }
    #endregion // ParameterDateNullable

    #region ParameterFromActualValue
    /// <summary>
    /// Wraps one value of an arbitrary runtime Type and converts with Convert.ChangeType under the
    /// invariant culture. It keeps the base HasProposals of false, and every proposal member throws
    /// NotSupportedException.
    /// </summary>
    class ParameterFromActualValue : ParameterBase
    {
        #region Data
        private Type parameterType;
        private object valueObject;
        #endregion // Data

        #region Constructors
        /// <summary>
        /// Nullable must be set before the conversion call, because converting null depends on it.
        /// A value that cannot be converted throws here, in the constructor.
        /// </summary>
        public ParameterFromActualValue(String name, object actualValue, Type parameterType, bool nullable)
            : base(name, CultureInfo.InvariantCulture)
        {
            this.parameterType = parameterType;
            Nullable = nullable;
            valueObject = ConvertToValueObject(actualValue, FormatProvider);
        }
        #endregion // Constructors

        #region Properties
        /// <summary>
        /// Compares exact types, so Nullable&lt;int&gt; and any unlisted type map to DbType.Object.
        /// </summary>
        public override DbType DbType
        {
            get
            {
                if (parameterType == typeof(String)) return DbType.String;
                if (parameterType == typeof(byte)) return DbType.Byte;
                if (parameterType == typeof(sbyte)) return DbType.SByte;
                if (parameterType == typeof(bool)) return DbType.Boolean;
                if (parameterType == typeof(decimal)) return DbType.Decimal;
                if (parameterType == typeof(DateTime)) return DbType.DateTime2;
                if (parameterType == typeof(float)) return DbType.Single;
                if (parameterType == typeof(double)) return DbType.Double;
                if (parameterType == typeof(Guid)) return DbType.Guid;
                if (parameterType == typeof(short)) return DbType.Int16;
                if (parameterType == typeof(int)) return DbType.Int32;
                if (parameterType == typeof(long)) return DbType.Int64;
                if (parameterType == typeof(ushort)) return DbType.UInt16;
                if (parameterType == typeof(uint)) return DbType.UInt32;
                if (parameterType == typeof(ulong)) return DbType.UInt64;
                return DbType.Object;
            }
        }

        public override bool HasTimePortion { get { return parameterType == typeof(DateTime); } }

        public override Type ValueType { get { return parameterType; } }

        /// <summary>
        /// Returns parameterType unchanged; unlike Parameter&lt;T&gt;, it does not unwrap
        /// Nullable&lt;&gt;.
        /// </summary>
        public override Type ValueBaseType { get { return parameterType; } }

        public override object ValueObject
        {
            get
            {
                return valueObject;
            }
            // Converts on assignment but raises no PropertyChanged and does not set
            // ValueChangeTracked.
            set
            {
                valueObject = ConvertToValueObject(value, FormatProvider);
            }
        }

        public override bool IsNull { get { return valueObject == null; } }

        public override SortedSet<int> ProposalMultiSelection
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// bool becomes 0 or 1. string, DateTime and Guid are quoted with apostrophes doubled.
        /// Everything else uses invariant text unquoted, so a double 2.5 gives 2.5.
        /// </summary>
        public override string GetCurrentValueAsSqlLiteral(bool throwIfUnavailable)
        {
            if (IsNull) return "NULL";
            string s;
            if (parameterType == typeof(bool))
                s = ((bool)valueObject) == false ? "0" : "1";
            else
            {
                s = Convert.ToString(valueObject, CultureInfo.InvariantCulture);
                if (parameterType == typeof(String) || parameterType == typeof(DateTime) || parameterType == typeof(Guid))
                    s = "'" + s.Replace("'", "''") + "'";
            }
            return s;
        }

        /// <summary>
        /// null or DBNull gives null when Nullable is set. Otherwise it gives an empty string for
        /// string, or the type's default for others, for example 0 for int. Any other input goes
        /// through ChangeType, so "42" becomes 42 for int, and bad text throws.
        /// </summary>
        public override object ConvertToValueObject(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null || Convert.IsDBNull(fromObject))
            {
                if (Nullable) return null;
                if (parameterType == typeof(String)) return string.Empty;
                return Activator.CreateInstance(parameterType);
            }
            return Convert.ChangeType(fromObject, ValueBaseType, formatProvider);
        }

        public override DualListBase CreateValueProposalsList()
        {
            throw new NotSupportedException();
        }

        public override void UpdateValueProposalsList(DualListBase list)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only a nullable wrapper is cleared; otherwise the value stays as it is.
        /// </summary>
        public override void SetNull()
        {
            if (Nullable)
                valueObject = null;
        }
        #endregion // Methods
    }
    #endregion // ParameterFromActualValue
}
