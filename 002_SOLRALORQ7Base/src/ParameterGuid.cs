/*
 * Provides a required and a nullable Guid parameter, both reporting DbType.Guid. ConvertToValue
 * turns an incoming object into the typed value: a boxed Guid passes straight through, and
 * anything else is converted with ToString and parsed with Guid.Parse. The nullable variant
 * returns null for null input or empty text, where the required one throws.
 */
using System;
using System.Data;

namespace SOLRALOR.Q7.Base
{
    public class ParameterGuid : Parameter<Guid>
    {
        public override DbType DbType { get { return DbType.Guid; } }

        public ParameterGuid(string name, IFormatProvider formatProvider): base(name, 38, formatProvider, true)
        {
        }

        public override Guid ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null)
            {
                throw new ArgumentNullException("fromObject");
            }

            if(fromObject is Guid)
            {
                return (Guid)fromObject;
            }

            // Guid.Parse does not use formatProvider, and text that is not a GUID throws a
            // FormatException.
            return Guid.Parse(fromObject.ToString());
        }
    }

    public class ParameterGuidNullable : Parameter<Guid?>
    {
        public override DbType DbType { get { return DbType.Guid; } }

        public override bool IsNull
        {
            get
            {
                return !Value.HasValue;
            }
        }

        public ParameterGuidNullable(string name, IFormatProvider formatProvider) : base(name, 38, formatProvider, true)
        {
            // Marking the parameter nullable is what lets ApplySerializedParameterValues accept a
            // SetNull="true" element for it instead of rejecting it.
            Nullable = true;
        }

        public override void SetNull()
        {
            Value = null;
        }

        public override Guid? ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null)
            {
                return null;
            }

            if (fromObject is Guid)
            {
                return (Guid)fromObject;
            }

            if (fromObject is Guid?)
            {
                return (Guid?)fromObject;
            }

            string s = fromObject.ToString();
            // An empty string means "no value" here, so it yields null instead of a parse error.
            if(string.IsNullOrEmpty(s))
            {
                return null;
            }

            return Guid.Parse(s);
        }
    }
}
