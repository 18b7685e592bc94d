/*
 * Implements a string parameter whose Value setter enforces three rules before storing. A null
 * value on a non-nullable parameter becomes "". A blank value becomes null when
 * TurnEmptyOrWhitespaceToNull is on. Text longer than MaxInputLen is rejected. MaxInputLen and
 * Nullable hide the base members so this class can add checks: the length limit must be positive,
 * and turning Nullable off replaces a null value with an empty string. SetNull and
 * TurnEmptyOrWhitespaceToNull both route through the same setter, so every path obeys these rules.
 */
using System;
using System.Data;

namespace SOLRALOR.Q7.Base
{
    public class ParameterString : Parameter<string>
    {
        /// <summary>
        /// Backs TurnEmptyOrWhitespaceToNull; its setter only changes this field while the
        /// parameter is nullable.
        /// </summary>
        private bool turnEmptyOrWhitespaceToNull = false;

        public override DbType DbType { get { return DbType.String; } }

        public override bool IsNull
        {
            get
            {
                return Value == null;
            }
        }

        /// <summary>
        /// Hides the base property so that assignments through this type are checked; the value is
        /// written into the base's maxInputLen field.
        /// </summary>
        public new int MaxInputLen
        {
            get => base.MaxInputLen;
            set
            {
                // Zero and negative limits are rejected, so every limit stored through this setter
                // is at least 1.
                if (value <= 0)
                {
                    throw new ArgumentException("MaxInputLen must be greater than zero");
                }

                maxInputLen = value;
            }
        }

        public new bool Nullable
        {
            get => base.Nullable;
            set
            {
                // we need to get the value before the change for the below to work correctly
                bool oldIsNull = IsNull;

                // Turning Nullable off resets a null Value to an empty string and keeps any
                // current text.
                base.Nullable = value;

                if (!value)
                {
                    if(oldIsNull)
                    {
                        // The switch is cleared because a non-nullable parameter never stores
                        // null, so blank text has nothing to become.
                        turnEmptyOrWhitespaceToNull = false;
                        Value = string.Empty;
                    }
                }
            }
        }

        public bool TurnEmptyOrWhitespaceToNull
        {
            get => turnEmptyOrWhitespaceToNull;
            set
            {
                // The request is silently ignored on a non-nullable parameter, so the switch stays
                // off.
                if(!Nullable)
                {
                    return;
                }

                if(turnEmptyOrWhitespaceToNull == value)
                {
                    return;
                }

                turnEmptyOrWhitespaceToNull = value;
                // Turning the switch on also converts an already-stored blank value. For example,
                // a Value of "  " becomes null at once.
                if(value && !IsNull && string.IsNullOrWhiteSpace(Value))
                {
                    SetNull();
                }
            }
        }

        /// <summary>
        /// Only the setter is overridden; reads come from the base getter.
        /// </summary>
        public override string Value
        {
            set
            {
                // The blank check runs first, so whitespace of any length is stored as null before
                // the length limit is checked.
                if(TurnEmptyOrWhitespaceToNull && Nullable && string.IsNullOrWhiteSpace(value))
                {
                    base.Value = null;
                    return;
                }

                // This keeps a non-nullable parameter at "" and never at null, which is also how
                // SetNull behaves for it.
                if (value == null && !Nullable)
                {
                    value = string.Empty;
                }

                // The null-conditional Length makes a null value skip the limit. With a
                // MaxInputLen of 10, an 11-character string throws.
                if (value?.Length > MaxInputLen)
                {
                    throw new ArgumentNullException("Value", string.Format("The Value string is too long (max. len is {0})", MaxInputLen));
                }

                base.Value = value;
            }
        }

        public ParameterString(string name, IFormatProvider formatProvider): base(name, 100, formatProvider, true)
        {
        }

        /// <summary>
        /// Goes through the Value setter, so a non-nullable parameter ends up with "" and not null.
        /// </summary>
        public override void SetNull()
        {
            Value = null;
        }

        /// <summary>
        /// Null input returns null, and any other object is converted with ToString; formatProvider
        /// is not used.
        /// </summary>
        public override string ConvertToValue(object fromObject, IFormatProvider formatProvider)
        {
            if (fromObject is string)
            {
                return (string)fromObject;
            }

            return fromObject?.ToString();
        }
    }
}
