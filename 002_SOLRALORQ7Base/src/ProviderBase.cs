/*
 * Abstract base for report data providers. It holds connection strings, extra settings, a format
 * provider and a list of UI language codes, and it caches the parameter set that a subclass
 * builds. That parameter set is validated through the subclass and written to or read from a
 * "Parameters" XML document. ProvideParameters must run first, because ValidateParameters,
 * SerializeParameterValues and ApplySerializedParameterValues all read the cached parameters
 * array. WantAbort is a volatile flag that another thread can set, and Trace passes messages to
 * any subscribers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SOLRALOR.Q7.Base
{
    public abstract class ProviderBase : IDisposable
    {
        /// <summary>
        /// Set by Dispose(bool), so that Dispose() and the finalizer skip work once disposal has
        /// happened.
        /// </summary>
        private bool disposed = false;

        private IFormatProvider formatProvider;

        public string[] ConnectionStrings { get; set; }

        public Dictionary<string, string> ExtraSettings { get; set; }

        /// <summary>
        /// Null until ProvideParameters fills it; after that the same array is reused.
        /// </summary>
        protected ParameterBase[] parameters;

        public IFormatProvider FormatProvider
        {
            get => formatProvider;
            set
            {
                // The constructor assigns through this setter, so a null format provider makes
                // construction throw.
                if (value == null)
                {
                    throw new ArgumentNullException("FormatProvider");
                }

                formatProvider = value;
            }
        }

        /// <summary>
        /// After construction this holds at least one entry.
        /// </summary>
        public string[] TwoLetterISOLanguageNames { get; private set; }

        public bool WantAbort
        {
            get
            {
                return wantAbort;
            }
            set
            {
                wantAbort = value;
            }
        }

        /// <summary>
        /// Declared volatile so that a loop reading it sees a value set from another thread.
        /// </summary>
        protected volatile bool wantAbort = false;

        public virtual bool RefreshReportDataSupported
        {
            get => false;
        }

        protected abstract ParameterBase[] ProvideParametersInternal();

        public abstract object ProvideReportData(LoadProgressDelegate progressCallback);

        protected abstract bool ValidateParametersInternal(out string message);

        public abstract Type GetReportDataType();

        public event TraceDelegate Trace;

        public ProviderBase(string[] connectionStrings, Dictionary<string, string> extraSettings, IFormatProvider formatProvider, string[] twoLetterISOLanguageNames)
        {
            ConnectionStrings = connectionStrings;

            // A null argument is replaced by an empty dictionary, so ExtraSettings starts out
            // non-null.
            if (extraSettings == null)
            {
                extraSettings = new Dictionary<string, string>();
            }
            ExtraSettings = extraSettings;

            FormatProvider = formatProvider;

            // With no language codes given, the current UI culture's two-letter code is used, for
            // example "en" for an English UI.
            if((twoLetterISOLanguageNames == null) ||
                (twoLetterISOLanguageNames.Length == 0))
            {
                TwoLetterISOLanguageNames = new string[] { CultureInfo.CurrentUICulture.TwoLetterISOLanguageName };
            }
            else
            {
                // ToArray copies the array, so later changes to the caller's array do not reach
                // this instance.
                TwoLetterISOLanguageNames = twoLetterISOLanguageNames.ToArray();
            }
        }

        ~ProviderBase()
        {
            if (!disposed)
            {
                Dispose(false);
            }
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false when called from the finalizer;
        /// this base version only records that disposal happened.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            disposed = true;
        }

        protected void TraceMessage(string message, int nestingLevel = 0, string messageDetails = null)
        {
            // With no subscribers, the message is dropped.
            if (Trace != null)
            {
                Trace(this, new TraceArgs() {  Message = message, MessageDetails = messageDetails, NestingLevel = nestingLevel });
            }
        }

        protected virtual XDocument SerializeParameterValuesInternal(ParameterBase[] parameters, bool includeHiddenParameters)
        {
            if(parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            XDocument doc = new XDocument();
            XElement xeParameters = new XElement("Parameters");
            doc.Add(xeParameters);

            // Hidden parameters are written only when includeHiddenParameters is true.
            foreach(ParameterBase pb in parameters.Where(p => (!p.Hidden | includeHiddenParameters)))
            {
                XElement xeParameter;

                // A null value becomes an element with no text and SetNull="true", which
                // ApplySerializedParameterValues turns back into SetNull().
                if(pb.IsNull)
                {
                    xeParameter = AddElement(pb);
                    xeParameter.Add(new XAttribute("SetNull", "true"));
                    xeParameters.Add(xeParameter);
                    continue;
                }

                // A multiselect parameter writes one element per selected index, all with the same
                // Name. For example, the selection {0,2} over the proposals [10,20,30] gives two
                // elements with the texts "10" and "30", and an empty selection writes none. The
                // apply side reads adjacent elements with the same name back as one group.
                if (pb.AllowMultiselectFromProposals)
                {
                    object[] proposalValues = pb.ValueProposalValues;
                    foreach (int idx in pb.ProposalMultiSelection)
                    {
                        xeParameter = AddElement(pb);
                        // Values are written with InvariantCulture because
                        // ApplySerializedParameterValues converts them back with InvariantCulture,
                        // so the text reads back the same under any culture.
                        xeParameter.Value = Convert.ToString(proposalValues[idx], CultureInfo.InvariantCulture);
                        xeParameters.Add(xeParameter);
                    }
                    continue;
                }

                xeParameter = AddElement(pb);
                xeParameter.Value = Convert.ToString(pb.ValueObject, CultureInfo.InvariantCulture);
                xeParameters.Add(xeParameter);
            }

            return doc;
        }

        internal static XElement AddElement(ParameterBase pb)
        {
            return new XElement("Parameter", new XAttribute("Name", pb.Name));
        }

        public void Dispose()
        {
            if (!disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// The parameters are built once and cached. Change tracking on each parameter is reset so
        /// that freshly built defaults do not count as changes.
        /// </summary>
        public ParameterBase[] ProvideParameters()
        {
            if (parameters == null)
            {
                parameters = ProvideParametersInternal();
                if (parameters != null)
                {
                    foreach (ParameterBase pb in parameters)
                    {
                        pb.ValueChangeTracked = false;
                    }
                }
            }

            return parameters;
        }

        public virtual XDocument SerializeParameterValues(bool includeHiddenParameters)
        {
            // Serializes the cached array; before ProvideParameters has run, that array is null
            // and SerializeParameterValuesInternal throws ArgumentNullException.
            return SerializeParameterValuesInternal(parameters, includeHiddenParameters);
        }

        public virtual void ApplySerializedParameterValues(XDocument doc)
        {
            if(doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if(doc.Root.Name != "Parameters")
            {
                throw new ArgumentException("Unexpected root element");
            }

            // The elements are held in a list because the multiselect branch advances i to consume
            // a group of following elements.
            var parameterElements = doc.Root.Elements("Parameter").ToList();
            string previousName = null;
            for (int i = 0; i < parameterElements.Count; i++)
            {
                XElement parameterElement = parameterElements[i];
                string parameterName = parameterElement.Attribute("Name").Value;

                // When the name switches to a new parameter, ValidateParameters runs on what has
                // been applied so far, which also resets change tracking. Its result and message
                // are not used here, and no validation call follows the last parameter.
                if (parameterName != previousName)
                {
                    if(previousName != null)
                    {
                        string msg;
                        ValidateParameters(out msg);
                    }
                    previousName = parameterName;
                }

                // An unknown name leads to the ArgumentException below. SingleOrDefault throws
                // instead if two parameters share the same name.
                ParameterBase parameter = parameters.SingleOrDefault(p => p.Name == parameterName);
                if (parameter == null)
                {
                    throw new ArgumentException("Parameter with Name='" + parameterName + "' cannot be found");
                }

                // The SetNull attribute is compared without regard to case, so "TRUE" also counts.
                if (parameterElement.Attribute("SetNull") != null && parameterElement.Attribute("SetNull").Value.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!parameter.Nullable)
                    {
                        throw new ArgumentException("Parameter with Name='" + parameterName + "' is not nullable");
                    }

                    parameter.SetNull();
                    continue;
                }

                try
                {
                    // A parameter limited to its proposals is matched by value against the
                    // proposal list; every other parameter gets its text converted directly.
                    if (parameter.HasProposals && !parameter.AllowEnterOtherValue)
                    {
                        var pairs = new DualList<object, int>(); // keys are proposal list values and values are indexes in the proposals
                        
                        pairs.Add(parameterElement.Value, -1);
                        if (parameter.AllowMultiselectFromProposals)
                        {
                            // Collects the following elements that have the same name and no
                            // SetNull, advancing i so that the outer loop skips them. For the
                            // elements A=1, A=3, B=x, starting at i=0, both A values are gathered
                            // and i ends at 1, so the next outer pass handles B.
                            for(int next = i + 1; next < parameterElements.Count; next++)
                            {
                                XElement parameterElementMultisel = parameterElements[next];
                                if(parameterElementMultisel.Attribute("Name").Value != previousName ||
                                    (parameterElementMultisel.Attribute("SetNull") != null && parameterElementMultisel.Attribute("SetNull").Value.Equals("true", StringComparison.InvariantCultureIgnoreCase)))
                                {
                                    break;
                                }
                                pairs.Add(parameterElementMultisel.Value, -1);
                                i++;
                            }
                        }

                        var proposalValues = parameter.ValueProposalValues;
                        for (int j = 0; j < pairs.Count; j++)
                        {
                            // Each text is converted with InvariantCulture and compared with
                            // Equals against the proposals; the first matching index is stored,
                            // and values with no match keep -1.
                            var convertedValue = parameter.ConvertToValueObject(pairs.Keys[j], CultureInfo.InvariantCulture);
                            for (int k = 0; k < proposalValues.Length; k++) // compare the converted value from the parameter and the original value in the proposal list
                            {
                                if (proposalValues[k] != null && proposalValues[k].Equals(convertedValue))
                                {
                                    pairs.Values[j] = k;
                                    break;
                                }
                            }
                        }

                        if (parameter.AllowMultiselectFromProposals)
                        {
                            // Values that match no proposal are dropped without an error, and
                            // repeated indexes collapse into one in the SortedSet.
                            parameter.ProposalMultiSelection = new SortedSet<int>(pairs.Values.Where(idx => idx >= 0));
                        }
                        else if (pairs.Values[0] < 0)
                        {
                            // A single-select value that is not on the list throws here. The catch
                            // below wraps it in an ApplicationException.
                            throw new ArgumentException("Parameter with Name='" + parameterName + "' cannot be assigned to because the provided value is not on the proposal list");
                        }
                        else
                        {
                            // Assigns the matched proposal value; the XML text is invariant, while
                            // the ValueObject setter would parse text with the parameter's culture.
                            parameter.ValueObject = proposalValues[pairs.Values[0]];
                        }
                    }
                    else
                    {
                        // Free-entry parameters take the converted invariant-culture value
                        // directly.
                        parameter.ValueObject = parameter.ConvertToValueObject(parameterElement.Value, CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception ex)
                {
                    // Every failure inside the try, including the ArgumentException above, is
                    // rethrown with the parameter name, and the original exception becomes
                    // InnerException.
                    throw new ApplicationException("Exception setting Parameter with Name='" + parameterName + "'", ex);
                }
            }
        }

        public virtual bool RefreshReportData(Object dataObject, LoadProgressDelegate progressCallback)
        {
            // This base version always throws; a provider has to override it to refresh data.
            throw new NotSupportedException();
        }

        public ProviderInfoAttribute GetProviderInfoAttribute()
        {
            return GetProviderInfoAttribute(this.GetType());
        }

        public static ProviderInfoAttribute GetProviderInfoAttribute(Type classType)
        {
            // The false argument means an attribute placed only on a base class is not found for a
            // derived type, and when several are found the first one is used.
            object[] customAttributes = classType.GetCustomAttributes(typeof(ProviderInfoAttribute), false);
            return customAttributes != null && customAttributes.Length > 0 ? customAttributes.First() as ProviderInfoAttribute : null;
        }

        public bool ValidateParameters(out string message)
        {
            // Validation needs the cached parameter array, so ProvideParameters has to run first.
            if (parameters == null)
                throw new ApplicationException("Before calling ValidateParameters you must call ProvideParameters");

            var result = ValidateParametersInternal(out message);
            // Change tracking is reset on every parameter whatever the validation result, so the
            // next round of tracking starts from the validated state.
            foreach (ParameterBase pb in parameters)
            {
                pb.ValueChangeTracked = false;
            }

            return result;
        }

        public override string ToString()
        {
            // The "B" format puts the Id in braces with hyphens and ToUpper capitalizes its hex
            // digits, giving the type name followed by a space and the braced Id.
            return GetType().Name + " " + this.GetProviderInfoAttribute().Id.ToString("B", CultureInfo.InvariantCulture).ToUpper();
        }
    }
}
