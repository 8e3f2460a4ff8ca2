/// <summary>
/// Enumerates three license models, numbered from Standard at zero.
/// </summary>
internal enum LicenseModel
{
    Standard = 0,
    Developer = 1,
    Server = 2,
}
