/*
 * Resolves and caches application settings: the application directory, the resource directory, and
 * the user and company names. The values are read as strings from a LocalMachine registry key
 * whose path is built from assembly metadata. One shared instance is exposed through Instance.
 * Each property computes its value on first read, keeps it in a field, and returns that field
 * afterwards. All registry reads go through GetRegValue, which yields null on any failure, so
 * callers fall back to defaults.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Globalization;

internal class ApplicationPaths
{
	private DirectoryInfo directory;
	private DirectoryInfo directoryResources;
	private string user;
	private string company;

	/// <summary>
	/// The only instance, created when the type initializes; the private constructor keeps other
	/// code from creating more.
	/// </summary>
	private static ApplicationPaths g_Manager = new ApplicationPaths();

	private ApplicationPaths()
	{
	}

	public static ApplicationPaths Instance
	{
		get
		{
			return g_Manager;
		}
	}


	/// <summary>
	/// Uses the registry value getName only if it names a directory that exists on disk; a missing
	/// value and a path that no longer exists both fall back to defaultPath.
	/// </summary>
	private static DirectoryInfo GetDirectoryInfo(string getName, string defaultPath)
	{
		DirectoryInfo directory = null;
		string directoryName = GetRegValue( getName );
		if( directoryName==null || !Directory.Exists( directoryName ) )
			directory = new DirectoryInfo( defaultPath);
		else
			directory = new DirectoryInfo( directoryName );
		return directory;
	}

	public DirectoryInfo ApplicationDirectory
	{
		get
		{
			if( directory == null )
			{
				// The current directory is read only once, so later changes to the process's
				// current directory do not change the cached result.
				directory = GetDirectoryInfo("PathName", Environment.CurrentDirectory );
			}
			return directory;								
		}
	}

	public DirectoryInfo ResourceDirectory
	{
		get
		{
			if( directoryResources == null )
			{
				// first try the configured path, then use the registry
				string path = GlobalSettings.Instance.ResourcePath;
				if( path != null && Directory.Exists( path) )
					directoryResources = new DirectoryInfo( path );
				else
					directoryResources = GetDirectoryInfo("ResourcePathName", this.ApplicationDirectory.FullName );
			}
			return directoryResources;
		}
	}

	public string UserName
	{			
		get
		{
			// first retrieve the user name
			if( user == null )
			{
				user = GetRegValue( "UserName" );
				// An absent value is cached as empty so that later reads do not query the registry
				// again.
				if( user == null )
					user = string.Empty;
			}
			// then return it
			return user;
		}
	}

	public string CompanyName
	{
		get
		{
			if( company == null )
			{
				company = GetRegValue( "CompanyName" );
				if( company == null )
					company = string.Empty;
			}
			return company;
		}	
	}		

    public static string RegistryKeyPath
	{
		get 
		{ 
            AssemblyMetadata assemblyInfo = AssemblyMetadata.Instance;
            // For example, Company "A", Product "B" and InformationalVersion "1.0" give the key
            // Software\A\B\1.0.
            return string.Format(CultureInfo.InvariantCulture, "Software\\{0}\\{1}\\{2}", assemblyInfo.Company, assemblyInfo.Product, assemblyInfo.InformationalVersion);
		}	
	}

	private static string GetRegValue( string valueName )
	{
		string sRet = null;
        try
        {
            // Any exception while opening or reading the key is swallowed and reported as null,
            // and a value that is not a string also becomes null through the as cast.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ApplicationPaths.RegistryKeyPath))
            {
                if (key != null)
                {
                    sRet = key.GetValue(valueName) as string;
                }
            }
        }
        catch
        {
            sRet = null;
        }
		return sRet;
	}
	
}
