/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls. Form_Main.Collection.cs writes
 * "using DevComponents.DotNetBar.Rendering;" and Form_Welcome.cs "using DevComponents.Tree;" but neither names
 * a type from them. A namespace exists only while it holds a type, so each gets this one empty internal class,
 * the least that lets those usings compile.
 */
namespace DevComponents.DotNetBar.Rendering
{
    internal static class NamespaceAnchor
    {
    }
}

namespace DevComponents.Tree
{
    internal static class NamespaceAnchor
    {
    }
}
