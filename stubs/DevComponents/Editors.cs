/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: namespace
 * DevComponents.Editors. IntegerInput is a text box without spin buttons that takes digits and holds a whole
 * number between MinValue and MaxValue; a Value outside them is clamped to the nearer bound, and so is the
 * typed number when the box is left. ComboItem is an entry of a ComboBoxEx.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class IntegerInput : TextBox, ISupportInitialize
    {
        private int minValue = int.MinValue;
        private int maxValue = int.MaxValue;

        public IntegerInput()
        {
            Text = "0";
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public int MinValue
        {
            get { return minValue; }
            set { minValue = value; Value = Value; }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; Value = Value; }
        }

        /// <summary>The number in the box within MinValue and MaxValue; an empty box counts as MinValue.</summary>
        public int Value
        {
            get
            {
                long typed;
                if (!long.TryParse(Text, out typed))
                    typed = minValue;
                return (int)Math.Max(minValue, Math.Min(maxValue, typed));
            }
            set { Text = Math.Max(minValue, Math.Min(maxValue, value)).ToString(); }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Value = Value;
            base.OnLeave(e);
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
