using System;
using SysaVo.ChartFX.Base;
using System.ComponentModel;

namespace ChartFX.WinForms.Gauge
{
    /// <summary>
    /// Is the abstract base class representing a value.
    /// </summary>
    [TypeConverter(typeof(NumericalValueConverter))]
    public abstract class Value : IDisposable, IComparable, IFormattable, IPersistable
    {
        /// <summary>
        /// Serializes the state of the Value object.
        /// </summary>
        internal abstract void SerializeImpl(bool bSaving, IPersistBase pers);

        void IPersistable.Serialize(bool bSaving, IPersistBase pers)
        {
            SerializeImpl(bSaving, pers);
        }

        /// <summary>
        /// Converts a double into a NumericalValue.
        /// </summary>
        /// <param name="value">A double.</param>
        public static explicit operator Value(double value)
        {
            return new NumericalValue(value);
        }

        /// <summary>
        /// Converts a value into a double.
        /// </summary>
        /// <param name="value">A Value.</param>
        public static explicit operator double(Value value)
        {
            return value.CurrentValue;
        }

        /// <summary>
        /// Compares lhs and rhs for equality.
        /// </summary>
        public static bool operator ==(Value lhs, double rhs)
        {
            if ((object)lhs == null) return false;
            return lhs.CurrentValue == rhs;
        }

        /// <summary>
        /// Compares lhs and rhs for inequality.
        /// </summary>
        public static bool operator !=(Value lhs, double rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Compares lhs and rhs for equality.
        /// </summary>
        public static bool operator ==(Value lhs, Value rhs)
        {
            if ((object) lhs == null && (object) rhs == null) return true;
            if ((object) lhs == null || (object) rhs == null) return false;
            return lhs.CurrentValue == rhs.CurrentValue;
        }

        /// <summary>
        /// Compares lhs and rhs for inequality.
        /// </summary>
        public static bool operator !=(Value lhs, Value rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Gets a description of this instance's state.
        /// </summary>
        [Browsable(false), EldevexDocumentation(true)]
        public abstract double CurrentValue { get; }

        /// <summary>
        /// Compares this instance to the specified object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is double) return this == (double)obj;
            if (obj is Value) return this == (Value)obj;
            return false;
        }

        #region IFormattable Members

        string IFormattable.ToString(string format, IFormatProvider formatProvider)
        {
            return CurrentValue.ToString(format, formatProvider);
        }

        #endregion

        #region IComparable Members

        int IComparable.CompareTo(object obj)
        {
            if (obj is Value)
                return CurrentValue.CompareTo(((Value) obj).CurrentValue);
            return CurrentValue.CompareTo(obj);
        }

        #endregion

    }
}
