namespace ChartFX.WinForms.Gauge.Internal {
    using System;

    /// <summary>
    /// Container of serialized content defined in resource files.
    /// </summary>
    [Serializable()]
    public class SerializedContent: ICloneable {
        ///<summary>
        ///Gets or sets the serialized content.
        ///</summary>
        public byte[] Resource;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializedContent"/> class.
        /// </summary>
        /// <param name="resource">Serialized portion of an object.</param>
        public SerializedContent(byte[] resource) { this.Resource = resource; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializedContent"/> class.
        /// </summary>
        public SerializedContent(): this(null) {}

        /// <inheritdoc/>
        public object Clone() { return new SerializedContent(Resource == null ? null : (byte[])Resource.Clone()); }
    } // class SerializedContent
} // namespace
