/// <summary>
/// Whether a behaviour follows the framework's API or the runtime the program runs on.
/// </summary>
internal enum FrameworkKind
{
	ApiBehavior = 0,
	RuntimeBehavior = 1,
}
