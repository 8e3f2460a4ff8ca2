namespace ChartFX.WinForms.Gauge.VectorialEngine.Serialization
{
	/// <summary>
	/// Provide details about  the vectorial  serialization type.
	/// </summary>
	internal enum VectorialImageSerializationType
	{
		/// <summary>
		/// Xml serialization
		/// </summary>
		Xml = 1,
		/// <summary>
		/// Binary serialization
		/// </summary>
		Binary = 2
	}
}
