/*
 * Maps positions on a scale's numerical axis to label text, and turns the whole set into one
 * string and back for persistence. The indexer and Clear are the only writers of the Hashtable,
 * and each write asks the owning scale to invalidate its gauge. SerializedValue writes the entries
 * sorted by position. Its setter clears the map and rebuilds it with a regex, and
 * IPersistable.Serialize takes that same route when loading.
 */
namespace ChartFX.WinForms.Gauge
{
    using System;
    using System.Collections;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.ComponentModel;

    using SysaVo.ChartFX.Base;
    using ChartFX.WinForms.Gauge.Primitives;

    /// <summary>
    /// Represents a collection of labels.
    /// This collection must be set in the editor of the scale's Labels property.
    /// </summary>
    [TypeConverter(typeof(MappingConverter))]
	public class CustomLabelHash : IPersistable, IEnumerable
	{
		/// <summary>
		/// Keys are boxed doubles and values are non-null strings, because the indexer removes a
		/// key instead of storing null.
		/// </summary>
		private readonly Hashtable m_customLabels;
		private readonly Scale m_scale;

        internal CustomLabelHash(Scale scale)
        {
            m_scale = scale;
            m_customLabels = new Hashtable();
        }
	
		/// <summary>
		/// When saving, SerializedValue is read into a local that the persister stores under the
		/// name Value. When loading, the persister fills the local, and assigning it back clears
		/// the labels and reparses them; a null string leaves the collection empty.
		/// </summary>
		void IPersistable.Serialize(bool bSaving, IPersistBase pers)
		{
            string serializedValue = null;
            if (bSaving)
                serializedValue = SerializedValue;
            pers.Serialize("Value", ref serializedValue);
            if (!bSaving)
                SerializedValue = serializedValue;
		}

        /// <summary>
        /// Gets an enumerator to go through all the labels that have beens added in this collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_customLabels.Keys.GetEnumerator();
        }

        private void Invalidate()
        {
            m_scale.InvalidateRelatedGauge();
        }

        /// <summary>
		/// Gets the number of entries in the collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public int Count
		{
			get { return m_customLabels.Count; }
		}

		/// <summary>
		/// Clears the collection.
		/// </summary>
		public void Clear()
		{
			m_customLabels.Clear();
            this.Invalidate();
		}

        /// <summary>
        /// Gets or sets the custom label at a given position on the numerical axis.
        /// </summary>
        /// <param name="key">The position on the numerical axis.</param>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        public string this[double key]
		{
            get { return m_customLabels[key] as string; }
            set
            {
                // Assigning null deletes the label, so the map never holds a null value. Either
                // way the gauge is invalidated.
                if (value == null)
                    m_customLabels.Remove(key);
                else
                    m_customLabels[key] = value;
                Invalidate();
            }
		}

        internal double[] SortedKeys
        {
            get
            {
                ArrayList sortedKeys = new ArrayList();
                // Unboxes each key and sorts ascending with the default comparer, so keys 50, 0
                // and 100 come back as 0, 50, 100.
                foreach (DictionaryEntry de in m_customLabels)
                    sortedKeys.Add((double)de.Key);
                sortedKeys.Sort();
                return (double[])sortedKeys.ToArray(typeof(double));
            }
        }

        /// <summary>
        /// Gets or sets the serialized value of the Labels collection.
        /// </summary>
        [NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(false)]
        public string SerializedValue
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                double[] numericalIndexes = this.SortedKeys;
                double key;
                string customLabel;
                foreach (double value in numericalIndexes) {
                    key = (double)value;
                    customLabel = this[key];
                    if (customLabel == null)
                        continue;
                    // Numbers are formatted with the current culture, which the setter's
                    // double.Parse also uses. For example, 0 mapped to Low and 100 mapped to High
                    // yield key='0', value='Low', key='100', value='High'.
                    sb.AppendFormat("key='{0}', value='{1}'", key, customLabel);
                    sb.Append(", ");
                }
                // Every key produced one entry plus a trailing separator, so cutting two
                // characters removes only the final comma and space. An empty map gives an empty
                // string, which is then returned as null.
                if (numericalIndexes.Length != 0)
                    sb.Length -= ", ".Length;
                if (sb.ToString().Trim() == string.Empty)
                    return null;
                return sb.ToString();
            }
            set
            {
                // Clearing happens first, so a string that fails part way through leaves only the
                // labels parsed before the bad entry.
                this.Clear();
                if (value != null && value.Trim() != string.Empty) {
                    string content = value.Trim();
                    // The value group is lazy but must be followed by another key= or by the end
                    // of input. A label may therefore contain quotes, as long as no quote inside
                    // it is followed by a comma and key=.
                    Regex r = new Regex(@"\s*key\s*=\s*'([^']*)'\s*,\s*value\s*=\s*'(.*?)'(?=\s*,\s*key\s*=|\s*$)\s*",
                        (RegexOptions.IgnoreCase | RegexOptions.Singleline));
                    MatchCollection mc = r.Matches(content);
                    if (mc.Count == 0)
                        Error(value, null);
                    double key;
                    string customLabel;
                    foreach (Match match in mc) {
                        // Error always throws, so this zero only satisfies definite assignment and
                        // is never stored.
                        key = 0;
                        try {
                            key = double.Parse(match.Groups[1].Value);
                        }
                        catch (Exception e) {
                            Error(value, e);
                        }
                        customLabel = match.Groups[2].Value;
                        // A key repeated in the string keeps its last label, because the indexer
                        // overwrites.
                        this[key] = customLabel;
                    }
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether to serialize the value of SerializedValue.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSerializedValue()
        {
            return this.Count != 0;
        }

        private static void Error(string serializedValue, Exception innerException)
        {
            string message = String.Format("Error when converting \"{0}\" to {1}", serializedValue, typeof(CustomLabelHash));
            if (innerException == null)
                throw new FormatException(message);
            else
                throw new FormatException(message, innerException);
        }
	}
}
