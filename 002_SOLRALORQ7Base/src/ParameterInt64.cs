/*
 * Provides a required and a nullable Int64 parameter, both reporting DbType.Int64. Boxed int and
 * long values are widened or passed on through Convert.ToInt64; every other object goes through
 * ToString and Int64.Parse with the supplied format provider. The nullable variant returns null
 * for null input or empty text, and the required variant throws ArgumentNullException for null
 * input.
 */
using System;
using System.Data;

namespace SOLRALOR.Q7.Base
{
    public class ParameterInt64 : Parameter<Int64>
    {
        public override DbType DbType { get { return DbType.Int64; } }

        public ParameterInt64(string name, IFormatProvider formatProvider): base(name, 20, formatProvider, false)
        {
        }

        public override Int64 ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null)
            {
                throw new ArgumentNullException("fromObject");
            }

            // A boxed int 7 is widened to 7L here. Other numeric types, such as short, are not
            // matched and take the text-parsing path instead.
            if(fromObject is int || fromObject is Int64)
            {
                return Convert.ToInt64(fromObject);
            }

            // Text beyond the Int64 range throws an OverflowException, and non-numeric text throws
            // a FormatException.
            return Int64.Parse(fromObject.ToString(), formatProvider);
        }
    }

    public class ParameterInt64Nullable : Parameter<Int64?>
    {
        public override DbType DbType { get { return DbType.Int64; } }

        public override bool IsNull
        {
            get
            {
                return !Value.HasValue;
            }
        }

        public ParameterInt64Nullable(string name, IFormatProvider formatProvider) : base(name, 20, formatProvider, false)
        {
            Nullable = true;
        }

        public override void SetNull()
        {
            Value = null;
        }

        public override Int64? ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null)
            {
                return null;
            }

            if (fromObject is int || fromObject is Int64)
            {
                return Convert.ToInt64(fromObject);
            }

            if (fromObject is int? || fromObject is Int64?)
            {
                return (Int64?)fromObject;
            }

            string s = fromObject.ToString();
            // Empty text is read as no value, so the result is null.
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }

            return Int64.Parse(s, formatProvider);
        }
    }
}
