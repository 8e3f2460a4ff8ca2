/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: ReflectionLabel is
 * a LabelX (markup text, see Markup.cs). The program turns the reflection off, so ReflectionEnabled is a
 * plain property.
 */
namespace DevComponents.DotNetBar.Controls
{
    public class ReflectionLabel : LabelX
    {
        public bool ReflectionEnabled { get; set; }
    }
}
