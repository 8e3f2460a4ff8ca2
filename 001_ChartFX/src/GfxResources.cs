/*
 * Holds one shared ResourceManager for the "GfxStrings" resources. It is created eagerly by the
 * static field initializer and used for plain and formatted string lookups.
 */
using System.Resources;

/// <summary>
/// Wrapper for the common library resources.
/// </summary>
internal class GfxResources
{
	static private GfxResources instance = new GfxResources();

	static public GfxResources GetInstance()
	{
		return instance;
	}

	private GfxResources()
	{
		resources = AngleMath.CreateResourceManager("GfxStrings");
	}

	public string GetString(string key)
	{
		return resources.GetString(key);
	}

	public string GetFormattedString(string key, params object[] args)
	{
		// The resource text is used as the format pattern. A missing key makes GetString return
		// null, and string.Format then throws ArgumentNullException.
		return string.Format(GetString(key), args);
	}

	private ResourceManager resources;
}
