/*
 * Provides a required and a nullable Int32 parameter, both reporting DbType.Int32. A boxed int is
 * returned as it is; any other object is turned into text and parsed with the supplied format
 * provider. The nullable variant maps null input and empty text to null, while the required one
 * throws on null.
 */
using System;
using System.Data;

namespace SOLRALOR.Q7.Base
{
    public class ParameterInt32 : Parameter<int>
    {
        public override DbType DbType { get { return DbType.Int32; } }

        public ParameterInt32(string name, IFormatProvider formatProvider): base(name, 11, formatProvider, false)
        {
        }

        public override int ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null)
            {
                throw new ArgumentNullException("fromObject");
            }

            // Only an exact boxed int skips parsing; a boxed long 5, for example, becomes "5" and
            // is then parsed to 5.
            if(fromObject is int)
            {
                return (int)fromObject;
            }

            // Text outside the Int32 range, such as "2147483648", throws an OverflowException, and
            // text that is not a number throws a FormatException.
            return Int32.Parse(fromObject.ToString(), formatProvider);
        }
    }

    public class ParameterInt32Nullable : Parameter<int?>
    {
        public override DbType DbType { get { return DbType.Int32; } }

        public override bool IsNull
        {
            get
            {
                return !Value.HasValue;
            }
        }

        public ParameterInt32Nullable(string name, IFormatProvider formatProvider) : base(name, 11, formatProvider, false)
        {
            Nullable = true;
        }

        public override void SetNull()
        {
            Value = null;
        }

        public override int? ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject == null)
            {
                return null;
            }

            if (fromObject is int)
            {
                return (int)fromObject;
            }

            if (fromObject is int?)
            {
                return (int?)fromObject;
            }

            string s = fromObject.ToString();
            // Empty text yields null rather than a FormatException from Int32.Parse.
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }

            return Int32.Parse(s, formatProvider);
        }
    }
}
