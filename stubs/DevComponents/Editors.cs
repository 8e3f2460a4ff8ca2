/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: namespace
 * DevComponents.Editors. IntegerInput is a NumericUpDown holding whole numbers between MinValue and MaxValue;
 * a Value outside them is clamped to the nearer bound. ComboItem is an entry of a ComboBoxEx.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(MinValue, Math.Min(MaxValue, value)); }
        }
    }

    public class ComboItem
    {
        public string Text { get; set; } = "";

        public override string ToString()
        {
            return Text;
        }
    }
}
