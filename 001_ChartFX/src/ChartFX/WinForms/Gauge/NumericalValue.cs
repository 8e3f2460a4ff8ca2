using System;
using System.Globalization;
using SysaVo.ChartFX.Base;

namespace ChartFX.WinForms.Gauge
{
    /// <summary>
    /// This class is obsolete. This means that the property Value of the classes Indicator and
    /// KnobIndicator was previously declared of type NumericalValue. The property now returns an object!
    /// This change is necessary in order to allow Value to be connected to a database.
    /// </summary>
    [Obsolete("The property \"Value\" of the Indicator now returns an object instead of a value. In VB.NET 1.x, the implicit conversion operator is not supported. Therefore, it used to be necessary to write \"indicator.Value = new NumericalValue(10)\" instead of \"indicator.Value = 10\". Now, the VB.NET 1.x users can write \"indicator.Value = 20\". \"20\" will be boxed as an object.")]
    public sealed class NumericalValue : Value
    {

        private const NumberStyles NUMBER_STYLES = NumberStyles.Any;

        /// <summary>
        /// Is the name of the underlying value.
        /// </summary>
        private const String UNDERLYING_VALUE = "UnderlyingValue";

        private Object m_underlyingValue;
        private Double m_parsedValue;

        /// <summary>
        /// Creates a new instance of NumericalValue class,
        /// with the specified value.
        /// </summary>
        /// <param name="value">The value that the new instance will be holding.</param>
        public NumericalValue(Object value)
            : this(value, ParseDouble(value))
        {
        }

        /// <summary>
        /// Creates a new instance of NumericalValue class,
        /// with the specified value and the specified, pre-parsed value.
        /// </summary>
        /// <param name="value">The value that the new instance should be holding.</param>
        /// <param name="parsedValue">The pre-parsed value that the new instance should be holding.</param>
        private NumericalValue(Object value, double parsedValue)
        {
            m_parsedValue = parsedValue;
            m_underlyingValue = value;
        }

         /// <summary>
        /// Creates a new instance of NumericalValue class.
        /// </summary>
        public NumericalValue()
            : this((double)50)
        {
        }

        #region Serialization
        /// <summary>
        /// Serializes the state of the NumericalValue object.
        /// </summary>
        internal override void SerializeImpl(bool bSaving, IPersistBase pers)
        {
            if (!bSaving)
                m_underlyingValue = null;
            GaugeUtilities.SerializeValue(UNDERLYING_VALUE, bSaving, ref m_underlyingValue, pers);
            if (!bSaving)
                this.m_parsedValue = ParseDouble(m_underlyingValue);
        } 
        #endregion

        /// <summary>
        /// Attempts to parse the specified object and generates a new instance of NumericalValue class.
        /// </summary>
        /// <param name="value">The value that will be parsed.</param>
        /// <returns>A new instance of NumericalValue class, with the given value.</returns>
        /// <exception cref="ArgumentException">
        /// If the parameter represents an unknown type, or an arrangement of characters that cannot be
        /// parsed as a double.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// If the parameter is null.
        /// </exception>
        public static NumericalValue Parse(Object value)
        {
            return Parse(value, NUMBER_STYLES);
        }

        /// <summary>
        /// Attempts to parse the specified object and generates a new instance of NumericalValue class,
        /// using the specified number styles.
        /// </summary>
        /// <param name="value">The value that will be parsed.</param>
        /// <param name="numberStyles">Specifies formatting that will be enabled (or not) during the parsing.</param>
        /// <returns>A new instance of NumericalValue class, with the given value.</returns>
        /// <exception cref="ArgumentException">
        /// If the parameter represents an unknown type, or an arrangement of characters that cannot be
        /// parsed as a double.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// If the parameter is null.
        /// </exception>
        public static NumericalValue Parse(Object value, NumberStyles numberStyles)
        {
            return Parse(value, numberStyles, null);
        }

        /// <summary>
        /// Attempts to parse the specified object and generates a new instance of NumericalValue class,
        /// using the specified culture info.
        /// </summary>
        /// <param name="value">The value that will be parsed.</param>
        /// <param name="provider">
        /// The Culture Info that contains the specific formatting information for the string representation of the number.</param>
        /// <returns>A new instance of NumericalValue class, with the given value.</returns>
        /// <exception cref="ArgumentException">
        /// If the parameter represents an unknown type, or an arrangement of characters that cannot be
        /// parsed as a double.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// If the parameter is null.
        /// </exception>
        public static NumericalValue Parse(Object value, IFormatProvider provider)
        {
            return Parse(value, NUMBER_STYLES, provider);
        }
        
        /// <summary>
        /// Attempts to parse the specified object and generates a new instance of NumericalValue class,
        /// using the specified culture info.
        /// </summary>
        /// <param name="value">The value that will be parsed.</param>
        /// <param name="numberStyles">Specifies formatting that will be enabled (or not) during the parsing.</param>
        /// <param name="provider">The Culture Info that contains the specific formatting information for the
        /// string representation of the number.</param>
        /// <returns>A new instance of NumericalValue class, with the given value.</returns>
        /// <exception cref="ArgumentException">
        /// If the parameter represents an unknown type, or an arrangement of characters that cannot be
        /// parsed as a double.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// If the parameter is null.
        /// </exception>
        public static NumericalValue Parse(Object value, NumberStyles numberStyles, IFormatProvider provider)
        {
            return new NumericalValue(value, ParseDouble(value, numberStyles, provider));   
        }
        
        /// <summary>
        /// Attempts to parse the entered value as a double and returns a boolean value indicating the
        /// success of the operation. If the operation succeeds, a new instance of NumericalValue
        /// holding the resulting value is created.
        /// </summary>
        /// <param name="value">The value that should be parsed.</param>
        /// <param name="result">
        /// The resulting NumericalValue object, available only if the operation is successful.</param>
        /// <returns>True if the operation is successful; false otherwise.</returns>
        public static bool TryParse(Object value, out NumericalValue result)
        {
            return TryParse(value, NUMBER_STYLES, out result);   
        }

        /// <summary> 
        /// Attempts to parse the entered string using the specified NumberStyles and returns a boolean value
        /// indicating the success of the operation. If the operation succeeds, a new instance of NumericalValue
        /// holding the resulting value is created.
        /// </summary>
        /// <param name="value">The value that should be parsed.</param>
        /// <param name="numberStyles">Specifies formatting that will be enabled (or not) during the parsing.</param>
        /// <param name="result">The resulting NumericalValue object, available only if the operation is successful.</param>
        /// <returns>True if the operation is successful; false otherwise.</returns>
        public static bool TryParse(Object value, NumberStyles numberStyles, out NumericalValue result)
        {
            return TryParse(value, numberStyles, null, out result);
        }

        /// <summary>
        /// Attempts to parse the entered value as a double using the specified culture info, and returns a
        /// boolean value indicating the success of the operation. If the operation succeeds, a new
        /// instance of NumericalValue holding the resulting value is created.
        /// </summary>
        /// <param name="value">The value that should be parsed.</param>
        /// <param name="provider">The Culture Info that contains the specific
        /// formatting information for the string representation of the number.</param>
        /// <param name="result">The resulting NumericalValue object, available only if the operation is successful.</param>
        /// <returns>True if the operation is successful; false otherwise.</returns>
        public static bool TryParse(Object value, IFormatProvider provider, out NumericalValue result)
        {
            return TryParse(value, NUMBER_STYLES, provider, out result);
        }

        /// <summary>
        /// Attempts to parse the entered value using the specified NumberStyle and culture info, and
        /// returns a boolean value indicating the success of the operation. If the operation succeeds,
        /// a new instance of NumericalValue holding the resulting value is created.
        /// </summary>
        /// <param name="value">The value that should be parsed.</param>
        /// <param name="numberStyles">Specifies formatting that will be enabled (or not) during the parsing.</param>
        /// <param name="provider">The Culture Info that contains the specific
        /// formatting information for the string representation of the number.</param>
        /// <param name="result">The resulting NumericalValue object, available only if the operation is successful.</param>
        /// <returns>True if the operation is successful; false otherwise.</returns>
        public static bool TryParse(Object value, NumberStyles numberStyles, IFormatProvider provider, out NumericalValue result) {
            try {
                result = Parse(value, numberStyles, provider);
                return true;
            }
            catch {
                result = null;
                return false;
            }
        }

        private static Double ParseDouble(object value) {
            return ParseDouble(value, NUMBER_STYLES, null);
        }

        private static Double ParseDouble(object value, NumberStyles numberStyles, IFormatProvider provider) {

            if (value == null)
                throw new ArgumentNullException("value");
         
            double answer = 0;
            if (value is double)
                answer = (Double)value;
            else if (value is int)
                answer = (Int32)value;
            else if (value is Int16)
                answer = (Int16)value;
            else if (value is float)
                answer = (float)value;
            else {

                string ss;
                try {
                    if (provider != null)
                        ss = string.Format(provider, "{0}", value);
                    else
                        ss = string.Format("{0}", value);
                }
                catch {
                    ss = value.ToString();
                }

                if (provider == null) {
                    answer = Double.Parse(ss, numberStyles);
                } else {
                    answer = Double.Parse(ss, numberStyles, provider);
                }
            }
            return answer;
        }

        /// <summary>
        /// Gets the internal value of the NumericalValue, as a Double - which is the "real" value of the object.
        /// </summary>
        public override double CurrentValue
        {
            get { return m_parsedValue; }
        }

        internal object UnderlyingValue
        {
            get { return m_underlyingValue; }
        }

        /// <summary>
        /// Converts the value of this instance to a String.
        /// </summary>
        public override String ToString()
        {
            return string.Format("{0}", CurrentValue);
        }
    }
}
