/*
 * Reads identifying data about one assembly. A single shared instance is built in the static
 * constructor for the assembly that holds the type AngleMath.GetCharacterSetsType() returns, and
 * other instances can be made for any assembly. Each text property asks FindAttribute for one
 * assembly-level attribute and returns an empty string when it is absent. FileVersionText reads
 * the version resource of the assembly file on disk instead. Nothing is cached, so every property
 * read repeats the reflection or file lookup.
 */
using System;
using System.Diagnostics;
using System.Reflection;

internal class AssemblyMetadata
{
  private readonly Assembly assembly;
  private static AssemblyMetadata instance;

  public AssemblyMetadata(Assembly assembly) => this.assembly = assembly;

  public Assembly Assembly => this.assembly;

  /// <summary>
  /// Runs once, before the type is first used, so Instance is already set whenever it is read.
  /// </summary>
  static AssemblyMetadata() => AssemblyMetadata.instance = new AssemblyMetadata(AngleMath.GetCharacterSetsType().Assembly);

  public static AssemblyMetadata Instance => AssemblyMetadata.instance;

  public string FileVersionText
  {
    get
    {
      try
      {
        // Reads the version resource of the file at Location, so the result can differ from
        // AssemblyVersion, which comes from the assembly name.
        FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(this.Assembly.Location);
        string format = "{0}.{1}.{2}.{3}";
        object[] args = new object[4]
        {
          versionInfo.FileMajorPart,
          versionInfo.FileMinorPart,
          versionInfo.FileBuildPart,
          versionInfo.FilePrivatePart
        };
        // For file parts 7, 0, 5000 and 12 this yields "7.0.5000.12".
        return string.Format(format, args);
      }
      catch
      {
        // Any failure, such as an empty or unreadable Location, yields an empty string rather than
        // an exception.
        return string.Empty;
      }
    }
  }

  public Version AssemblyVersion => this.Assembly.GetName().Version;

  public string InformationalVersion
  {
    get
    {
      AssemblyInformationalVersionAttribute attribute = (AssemblyInformationalVersionAttribute) this.FindAttribute(typeof (AssemblyInformationalVersionAttribute));
      return attribute == null ? string.Empty : attribute.InformationalVersion;
    }
  }

  /// <summary>
  /// Returns the first attribute assignable to attributeType that is declared on the assembly
  /// itself, or null when there is none; callers cast the result to the exact attribute type.
  /// </summary>
  public Attribute FindAttribute(Type attributeType)
  {
    object[] customAttributes = this.Assembly.GetCustomAttributes(attributeType, false);
    return customAttributes.Length == 0 ? null : (Attribute) customAttributes[0];
  }

  public string Title
  {
    get
    {
      AssemblyTitleAttribute attribute = (AssemblyTitleAttribute) this.FindAttribute(typeof (AssemblyTitleAttribute));
      return attribute == null ? string.Empty : attribute.Title;
    }
  }

  public string Trademark
  {
    get
    {
      AssemblyTrademarkAttribute attribute = (AssemblyTrademarkAttribute) this.FindAttribute(typeof (AssemblyTrademarkAttribute));
      return attribute == null ? string.Empty : attribute.Trademark;
    }
  }

  public string Copyright
  {
    get
    {
      AssemblyCopyrightAttribute attribute = (AssemblyCopyrightAttribute) this.FindAttribute(typeof (AssemblyCopyrightAttribute));
      return attribute == null ? string.Empty : attribute.Copyright;
    }
  }

  public string Company
  {
    get
    {
      AssemblyCompanyAttribute attribute = (AssemblyCompanyAttribute) this.FindAttribute(typeof (AssemblyCompanyAttribute));
      return attribute == null ? string.Empty : attribute.Company;
    }
  }

  public string Product
  {
    get
    {
      AssemblyProductAttribute attribute = (AssemblyProductAttribute) this.FindAttribute(typeof (AssemblyProductAttribute));
      return attribute == null ? string.Empty : attribute.Product;
    }
  }

  public string Description
  {
    get
    {
      AssemblyDescriptionAttribute attribute = (AssemblyDescriptionAttribute) this.FindAttribute(typeof (AssemblyDescriptionAttribute));
      return attribute == null ? string.Empty : attribute.Description;
    }
  }
}
