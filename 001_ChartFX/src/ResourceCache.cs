/// <summary>
/// Exposes one static Hashtable field, which stays null until some code assigns it.
/// </summary>
internal class ResourceCache
{
    internal static System.Collections.Hashtable Table;
}
