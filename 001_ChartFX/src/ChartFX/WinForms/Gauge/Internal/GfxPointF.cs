/*
 * Immutable float point with its own designer type converter: values are fixed at construction,
 * convert implicitly to System.Drawing.PointF, and compare by exact X and Y equality. Equals
 * accepts either another GfxPointF or a boxed PointF, so a GfxPointF and a PointF with the same
 * coordinates compare equal.
 */
namespace ChartFX.WinForms.Gauge.Internal {
    using System;
    using System.Drawing;
    using System.ComponentModel;

    /// <summary>
    /// Stores a set of floting point numbers that specify a point.
    /// </summary>
    [TypeConverter(typeof(GfxPointFConverter))]
    public struct GfxPointF {
        /// <summary>
        /// No setters exist, so changing a coordinate means building a new value; Empty is the
        /// default struct with both fields zero.
        /// </summary>
        private float x;
        private float y;

        /// <summary>
        /// Represents a <see cref="GfxPointF"/> that has X and Y values set to zero.
        /// </summary>
        public static GfxPointF Empty;

        /// <summary>
        /// Creates a new instance of the <see cref="GfxPointF"/> struct.
        /// </summary>
        /// <param name="pt">The <see cref="PointF">point</see> to replicate on the new <see cref="GfxPointF"/> instance.</param>
        public GfxPointF(PointF pt): this(pt.X, pt.Y) {}

        /// <summary>
        /// Creates a new instance of the <see cref="GfxPointF"/> struct.
        /// </summary>
        /// <param name="x">The value to store into the <see cref="X"/> property.</param>
        /// <param name="y">The value to store into the <see cref="Y"/> property.</param>
        public GfxPointF(float x, float y) {
            // Stored as given, without rounding; == later compares the raw floats, so results that
            // differ only by rounding are unequal.
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Gets the value on the X axis.
        /// </summary>
        [NotifyParentProperty(true)]
        public float X { get { return x; } }

        /// <summary>
        /// Gets the value on the Y axis.
        /// </summary>
        [NotifyParentProperty(true)]
        public float Y { get { return y; } }

        /// <summary>
        /// Converts a point into a coordinate pair.
        /// </summary>
        /// <returns>A <see cref="PointF"/> instance with <see cref="X"/> and <see cref="Y"/> taken from the <see cref="GfxPointF"/> parameter.</returns>
        public static implicit operator PointF(GfxPointF pt) { return new PointF(pt.X, pt.Y); }

        /// <summary>
        /// Overrides the == operator.
        /// </summary>
        /// <returns><b>True</b> if the <see cref="X"/> and <see cref="Y"/> values are the same for the two instances, otherwise <b>false</b>.</returns>
        public static bool operator ==(GfxPointF lhs, GfxPointF rhs) { return lhs.X == rhs.X && lhs.Y == rhs.Y; }

        /// <summary>
        /// Overrides the != operator.
        /// </summary>
        /// <returns><b>True</b> if the <see cref="X"/> and <see cref="Y"/> values are different between the two instances, otherwise <b>false</b>.</returns>
        public static bool operator !=(GfxPointF lhs, GfxPointF rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Overrides <see cref="object.Equals(object)"/>.
        /// </summary>
        /// <returns><b>True</b> if the <b>object</b> represents the same point, otherwise <b>false</b>.</returns>
        public override bool Equals(object obj) {
            // A PointF is wrapped and passed back through this same method as a boxed GfxPointF,
            // landing in the next branch; for example (1.5, 2) equals PointF(1.5f, 2f).
            if(obj is PointF) return Equals(new GfxPointF((PointF)obj));
            else if(obj is GfxPointF) return this == (GfxPointF)obj;
            // Anything else, including null or a SizeF, is unequal.
            return false;
        }

        /// <summary>
        /// Generates a hash value for each instance of a <see cref="GfxPointF"/>.
        /// </summary>
        public override int GetHashCode() { return x.GetHashCode() + y.GetHashCode(); }
    } // class GfxPointF
} // namespace
