/*
 * Declares four internal attribute types. Each one keeps a single value fixed by its constructor
 * and exposes it through a read-only property. None of them acts on its value, so their effect
 * depends entirely on the code that reads them.
 */
namespace ChartFX.WinForms.Gauge
{
    using System;

    /// <summary>
    /// AllowMultiple is not given, so the attribute default applies and a member can carry this
    /// attribute at most once.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Method |
        AttributeTargets.Property |
        AttributeTargets.Field |
        AttributeTargets.Interface)]

    internal class EldevexDocumentationAttribute : System.Attribute
    {
        private readonly bool m_document;

        public EldevexDocumentationAttribute(bool document)
        {
            m_document = document;
        }

        public bool Document
        {
            get
            {
                return m_document;
            }
        }
    }

    [AttributeUsage(
        AttributeTargets.Property)]
    internal class EldevexBindableAttribute : System.Attribute
    {
        private readonly bool m_bindable;

        public EldevexBindableAttribute(bool bindable)
        {
            m_bindable = bindable;
        }

        public bool Bindable
        {
            get
            {
                return m_bindable;
            }
        }
    }

    [AttributeUsage(
       AttributeTargets.Property |
       AttributeTargets.Field,
       AllowMultiple=false)]
    internal class StyleAlternateNameAttribute : System.Attribute
    {
        /// <summary>
        /// The constructor stores the string exactly as given, so a null or empty alternate name is
        /// kept unchanged.
        /// </summary>
        private readonly string m_alternateName;

        public StyleAlternateNameAttribute(string alternateName) {
            m_alternateName = alternateName;
        }

        public string AlternateName {
            get {
                return m_alternateName;
            }
        }
    }

    /// <summary>
    /// Allowed on a whole enum or on a single field such as an enum member, at most once per
    /// target.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Enum |
        AttributeTargets.Field,
        AllowMultiple = false)]
    internal class EnumFlagAttribute : System.Attribute
    {
        private readonly bool m_isCombination;

        public EnumFlagAttribute(bool isCombination) {
            m_isCombination = isCombination;
        }

        public bool IsCombination {
            get {
                return m_isCombination;
            }
        }
    }
}
