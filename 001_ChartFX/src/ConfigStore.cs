/*
 * Loads stored settings for a named section from two sources, the local machine registry and an
 * XML config file beside the assembly, and applies both to an IPersistable. Each opener returns a
 * started IPersistBase and falls back to an EmptyStore when its source is missing or will not
 * start, so Load never gets null.
 */
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using SysaVo.ChartFX.Base;


internal sealed class ConfigStore
{
    private const PersFlags ReadFlags = (PersFlags)2;
    private const PersFlags EmptyFlags = (PersFlags)1;

    /// <summary>
    /// Prefers the directory of the assembly holding the type from
    /// AngleMath.GetCharacterSetsType(), then ApplicationPaths.Instance.ApplicationDirectory;
    /// returns null if the chosen directory does not exist.
    /// </summary>
    private static DirectoryInfo FindConfigDirectory()
    {
        DirectoryInfo directory = null;
        if (directory == null || !directory.Exists)
        {
            FileInfo assemblyFile = new FileInfo(AngleMath.GetCharacterSetsType().Assembly.Location);
            directory = assemblyFile.Directory;
        }
        if (directory == null || !directory.Exists)
        {
            directory = ApplicationPaths.Instance.ApplicationDirectory;
        }
        return directory.Exists ? directory : null;
    }

    /// <summary>
    /// The name is that type's namespace, then the suffix, then .config; a null suffix adds
    /// nothing.
    /// </summary>
    private static FileInfo GetConfigFile(DirectoryInfo directory, string suffix)
    {
        return new FileInfo(Path.Combine(directory.FullName, string.Format("{0}{1}.config", AngleMath.GetCharacterSetsType().Namespace, suffix)));
    }

    /// <summary>
    /// Tries the plain name first and the .dll variant second; null when neither exists.
    /// </summary>
    private static FileInfo FindConfigFile()
    {
        DirectoryInfo directory = FindConfigDirectory();
        FileInfo file = null;
        if (directory != null)
        {
            file = GetConfigFile(directory, null);
            if (!file.Exists)
            {
                file = GetConfigFile(directory, ".dll");
            }
        }
        if (file != null)
        {
            return file.Exists ? file : null;
        }
        return null;
    }

    /// <summary>
    /// A null element keeps the document root; an element that cannot be opened, or any exception
    /// while reading, ends the persister with FinishPersist and yields the empty store.
    /// </summary>
    public static IPersistBase OpenXmlStore(string element)
    {
        FileInfo file = FindConfigFile();
        XmlPersist persist = null;
        if (file != null)
        {
            try
            {
                using (Stream stream = File.Open(file.FullName, FileMode.Open, FileAccess.Read))
                {
                    persist = new XmlPersist(stream, 0, CultureInfo.CurrentCulture);
                    if (element != null && !persist.OpenElement(element))
                    {
                        persist.FinishPersist();
                        persist = null;
                    }
                }
            }
            catch
            {
                if (persist != null)
                {
                    persist.FinishPersist();
                    persist = null;
                }
            }
        }
        return StartOrEmpty(persist);
    }

    /// <summary>
    /// Reads under HKEY_LOCAL_MACHINE; a backslash is inserted before the key only if the key does
    /// not start with one.
    /// </summary>
    public static IPersistBase OpenRegistryStore(string key)
    {
        string path = ApplicationPaths.RegistryKeyPath;
        if (key != null)
        {
            if (key[0] != '\\')
            {
                path += "\\";
            }
            path += key;
        }
        return StartOrEmpty(new RegistryPersister(Registry.LocalMachine, path));
    }

    private static IPersistBase StartOrEmpty(IPersistBase persist)
    {
        if (persist == null || !persist.Start(null, null, ReadFlags, null))
        {
            persist = new EmptyStore(EmptyFlags);
        }
        return persist;
    }

    /// <summary>
    /// Registry first, XML second, so the XML pass runs last over the same fields; both pass false
    /// as the loading flag.
    /// </summary>
    public void Load(IPersistable target, string key)
    {
        IPersistBase persist = OpenRegistryStore(key);
        target.Serialize(false, persist);
        persist = OpenXmlStore(key);
        target.Serialize(false, persist);
    }
}
