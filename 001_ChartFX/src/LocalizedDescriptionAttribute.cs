/*
 * Fills a DescriptionAttribute from the assembly's XML documentation file, looked up by property
 * key. A single static lookup table loads on its first use. Any exception while loading empties
 * the table, so every description then becomes an empty string. Keys are "Class.Property" in lower
 * case, taken from "P:" member names.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Xml;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Event)]
internal class LocalizedDescriptionAttribute : DescriptionAttribute
{
  private readonly string m_Key;

  public LocalizedDescriptionAttribute(string key)
  {
    m_Key = key;
    DescriptionValue = s_Resources.Lookup(key);
  }

  public string GetKey()
  {
    return m_Key;
  }

  private static DescriptionResources s_Resources = new DescriptionResources();

  private class DescriptionResources
  {
    private StringDictionary m_Descriptions;

    public string Lookup(string key)
    {
      // A null dictionary means no load has run yet, so the file is read only once.
      if (m_Descriptions == null)
      {
        m_Descriptions = new StringDictionary();
        try
        {
          Load();
        }
        catch (Exception)
        {
          m_Descriptions.Clear();
        }
      }
      // Keys are trimmed and lower-cased as they are when loaded; a missing key gives an empty
      // string.
      string description = m_Descriptions[key.Trim().ToLower()];
      return description == null ? string.Empty : description;
    }

    private void Load()
    {
      FileInfo assemblyFile = new FileInfo(GetType().Assembly.Location);
      // The file is named after the assembly, so "Gauge.dll" becomes "Gauge.xml".
      FileInfo docFile = GaugeUtilities.FindFileInSearchPaths(string.Format("{0}.xml", assemblyFile.Name.Replace(assemblyFile.Extension, string.Empty)));
      if (docFile == null || !docFile.Exists)
        return;
      XmlDocument document = new XmlDocument();
      // With no resolver, external references in the file are not fetched.
      document.XmlResolver = null;
      document.Load(docFile.FullName);
      foreach (XmlNode node in document.DocumentElement.ChildNodes)
      {
        if (node.Name == "members")
        {
          foreach (XmlNode member in node.ChildNodes)
          {
            XmlAttribute nameAttribute = member.Attributes["name"];
            if (nameAttribute == null)
              continue;
            string name = nameAttribute.Value;
            if (name != null && name.StartsWith("P:"))
            {
              // The last two dot-separated parts are kept, so "P:A.B.Scale.Min" becomes
              // "Scale.Min".
              int index = name.LastIndexOf('.');
              index = name.LastIndexOf('.', index - 1);
              name = name.Substring(index + 1);
              try
              {
                // Add throws on a duplicate key, and a member with no child nodes throws too; both
                // are skipped, so the first description wins.
                m_Descriptions.Add(name.Trim().ToLower(), member.ChildNodes[0].InnerText.Trim());
              }
              catch
              {
              }
            }
          }
          // Only the first "members" element is read.
          break;
        }
      }
    }
  }
}
