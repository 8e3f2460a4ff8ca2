/*
 * Stands in for the trace logger's second namespace. Some of the program's files write
 * "using eWeek.TracerX;" and others "using TracerX;", but none names a type through either: they
 * reach the one Logger (namespace TracerX) through CoreGlobals.traceLog. A namespace exists only
 * while it holds a type, so this empty internal class is the least that lets
 * "using eWeek.TracerX;" compile without building a second Logger.
 */
namespace eWeek.TracerX
{
    internal static class NamespaceAnchor
    {
    }
}
