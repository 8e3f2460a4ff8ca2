namespace ChartFX.WinForms.Gauge
{
    using System;
    using System.Drawing;

    /// <summary>
    /// Represents the arguments to the CustomPaint event.
    /// </summary>
    public sealed class CustomPaintEventArgs : EventArgs
    {
        private readonly System.Drawing.Graphics m_graphics;
        private readonly Size m_size;

        /// <summary>
        /// Represents the constructor of the arguments class.
        /// Creates a new instance with all needed properties.
        /// </summary>
        /// <param name="g">The background graphic object of the gauge - see <see cref="Graphics"/> for the property
        /// you can use to gain access to the graphic object.</param>
        /// <param name="size">The size of the gauge. See <see cref="Width"/> and <see cref="Height"/> for how to
        /// retrieve informations about the gauge's size.</param>
        /// <exception cref="ArgumentNullException">if the parameter g is null.</exception>
        public CustomPaintEventArgs(System.Drawing.Graphics g, Size size)
        {
            if (g == null)
                throw new ArgumentNullException("g");
            this.m_size = size;
            this.m_graphics = g;
        }

        /// <summary>
        /// Gets the width of the gauge.
        /// </summary>
        public int Width
        {
            get
            {
                return this.m_size.Width;
            }
        }

        /// <summary>
        /// Gets the height of the gauge.
        /// </summary>
        public int Height
        {
            get
            {
                return this.m_size.Height;
            }
        }

        /// <summary>
        /// Gets the background graphic object of the gauge.
        /// </summary>
        public System.Drawing.Graphics Graphics
        {
            get
            {
                return this.m_graphics;
            }
        }
    }
}
