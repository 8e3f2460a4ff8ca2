/*
 * Immutable float width and height pair mirroring GfxPointF: fixed at construction, implicitly
 * convertible to System.Drawing.SizeF, and equal to another GfxSizeF or a boxed SizeF only when
 * both dimensions match exactly. It has its own designer type converter.
 */
namespace ChartFX.WinForms.Gauge.Internal {
    using System;
    using System.Drawing;
    using System.ComponentModel;

    /// <summary>
    /// Stores a set of floating point numbers that specify the width and the height of a rectangle.
    /// </summary>
    /// <seealso cref="GfxPointF"/>
    [TypeConverter(typeof(GfxSizeFConverter))]
    public struct GfxSizeF {
        /// <summary>
        /// Read-only after construction; Empty is the default struct with zero width and height.
        /// </summary>
        private float width;
        private float height;

        /// <summary>
        /// Represents an instance of <see cref="GfxSizeF"/> for which both <see cref="Width"/> and <see cref="Height"/> are set to zero.
        /// </summary>
        public static GfxSizeF Empty;

        /// <summary>
        /// Creates a new instance of the <see cref="GfxSizeF"/> class.
        /// </summary>
        /// <param name="size">The value to assign to the <see cref="Width"/> and <see cref="Height"/> fields.</param>
        public GfxSizeF(SizeF size): this(size.Width, size.Height) {}

        /// <summary>
        /// Creates a new instance of the <see cref="GfxSizeF"/> class.
        /// </summary>
        /// <param name="width">The <see cref="Width"/> of a rectangle.</param>
        /// <param name="height">The <see cref="Height"/> of a rectangle.</param>
        public GfxSizeF(float width, float height) {
            // No validation, so a size such as (-3, 0) is stored as given.
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Gets the horizontal size.
        /// </summary>
        [NotifyParentProperty(true)]
        public float Width { get { return width; } }

        /// <summary>
        /// Gets the vertical size.
        /// </summary>
        [NotifyParentProperty(true)]
        public float Height { get { return height; } }

        /// <summary>
        /// Converts a <see cref="GfxSizeF"/> into a <see cref="SizeF"/> by extracting the <see cref="Width"/> and <see cref="Height"/> values.
        /// </summary>
        public static implicit operator SizeF(GfxSizeF size) { return new SizeF(size.Width, size.Height); }

        /// <summary>
        /// Overrides the == operator.
        /// </summary>
        public static bool operator ==(GfxSizeF lhs, GfxSizeF rhs) { return lhs.Width == rhs.Width && lhs.Height == rhs.Height; }

        /// <summary>
        /// Overrides the != operator.
        /// </summary>
        public static bool operator !=(GfxSizeF lhs, GfxSizeF rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Overrides <see cref="object.Equals(object)"/>.
        /// </summary>
        public override bool Equals(object obj) {
            // A boxed SizeF is wrapped and re-enters this method as a GfxSizeF, so new GfxSizeF(4,
            // 2).Equals(new SizeF(4, 2)) is true.
            if(obj is SizeF) return Equals(new GfxSizeF((SizeF)obj));
            else if(obj is GfxSizeF) return this == (GfxSizeF)obj;
            // Null and every other type, including a GfxPointF with the same numbers, give false.
            return false;
        }

        /// <summary>
        /// Generates a hash value for each instance of a <see cref="GfxSizeF"/>.
        /// </summary>
        public override int GetHashCode() { return width.GetHashCode() + height.GetHashCode(); }
    } // class GfxSizeF
} // namespace
