/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: draws the text of a
 * LabelX or ReflectionLabel. The program writes a small markup in those texts: <b> and
 * <font color="#rrggbb" size="+n">, where size is in points, absolute or added to the control's font size.
 * These tags are rendered; any other "<...>" stays as literal text. Line breaks in the text start new lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Draws a control's markup text in three passes. Parse keeps a stack of states, where each
    /// opening tag pushes a copy of the current style, colour and size, and a closing tag pops back
    /// to its last match; it cuts the text into runs, with a null entry at each line break. Layout
    /// splits the runs into words and, with wrapping on, starts a new line when a word's width
    /// without its trailing spaces passes the bounds. Draw gives each line the height of its
    /// tallest font, aligns the lines and words, and sets each word on the bottom of its line.
    /// Fonts are built once per size and style during a call and disposed at its end. DotNetBar's
    /// own markup also renders tags such as &lt;i&gt;, &lt;u&gt; and &lt;br/&gt;, but here only
    /// &lt;b&gt; and &lt;font&gt; change the drawing.
    /// </summary>
    internal static class Markup
    {
        private static readonly Regex Tag = new Regex(@"<\s*(/?)\s*(b|font)\b([^>]*)>", RegexOptions.IgnoreCase);

        private static readonly Regex Attribute = new Regex(@"(\w+)\s*=\s*[""']?([^""'\s>]*)", RegexOptions.IgnoreCase);

        private static readonly Regex Word = new Regex(@"[^ ]+ *| +");

        private class Piece
        {
            public string Text;
            public Font Font;
            public Color Color;
            public float Width;
        }

        private struct State
        {
            public string Tag;
            public FontStyle Style;
            public Color Color;
            public float Size;
        }

        /// <summary>Draws text with its markup in bounds, wrapping at spaces when wordWrap is set.</summary>
        internal static void Draw(Graphics graphics, string text, Font font, Color color, Rectangle bounds,
                                  StringAlignment horizontal, StringAlignment vertical, bool wordWrap)
        {
            if (string.IsNullOrEmpty(text) || bounds.Width <= 0 || bounds.Height <= 0)
                return;
            Dictionary<string, Font> fonts = new Dictionary<string, Font>();
            using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
                List<List<Piece>> lines = Layout(graphics, Parse(text, font, color, fonts), format, bounds.Width, wordWrap);

                float[] heights = new float[lines.Count];
                float total = 0;
                for (int i = 0; i < lines.Count; i++)
                {
                    heights[i] = font.GetHeight(graphics);
                    foreach (Piece piece in lines[i])
                        heights[i] = Math.Max(heights[i], piece.Font.GetHeight(graphics));
                    total += heights[i];
                }

                float y = bounds.Y + Offset(vertical, bounds.Height - total);
                Region clip = graphics.Clip;
                graphics.SetClip(bounds);
                for (int i = 0; i < lines.Count; i++)
                {
                    float width = 0;
                    foreach (Piece piece in lines[i])
                        width += piece.Width;
                    float x = bounds.X + Offset(horizontal, bounds.Width - width);
                    foreach (Piece piece in lines[i])
                    {
                        using (SolidBrush brush = new SolidBrush(piece.Color))
                            graphics.DrawString(piece.Text, piece.Font, brush, x, y + heights[i] - piece.Font.GetHeight(graphics), format);
                        x += piece.Width;
                    }
                    y += heights[i];
                }
                graphics.Clip = clip;
            }
            foreach (Font made in fonts.Values)
                made.Dispose();
        }

        private static float Offset(StringAlignment alignment, float room)
        {
            return alignment == StringAlignment.Center ? room / 2 : alignment == StringAlignment.Far ? room : 0;
        }

        /// <summary>Splits the text into runs of one font and colour; a null entry is a line break.</summary>
        private static List<Piece> Parse(string text, Font font, Color color, Dictionary<string, Font> fonts)
        {
            List<Piece> pieces = new List<Piece>();
            List<State> states = new List<State> { new State { Style = font.Style, Color = color, Size = font.SizeInPoints } };
            int position = 0;
            foreach (Match tag in Tag.Matches(text))
            {
                AddText(pieces, text.Substring(position, tag.Index - position), states[states.Count - 1], font, fonts);
                position = tag.Index + tag.Length;
                string name = tag.Groups[2].Value.ToLowerInvariant();
                State current = states[states.Count - 1];
                if (tag.Groups[1].Value == "/")
                {
                    int open = states.FindLastIndex(state => state.Tag == name);
                    if (open > 0)
                        states.RemoveRange(open, states.Count - open);
                }
                else
                {
                    State next = current;
                    next.Tag = name;
                    if (name == "b")
                        next.Style |= FontStyle.Bold;
                    foreach (Match attribute in Attribute.Matches(tag.Groups[3].Value))
                    {
                        string value = attribute.Groups[2].Value;
                        if (attribute.Groups[1].Value.Equals("color", StringComparison.OrdinalIgnoreCase))
                            next.Color = ColorTranslator.FromHtml(value);
                        else if (attribute.Groups[1].Value.Equals("size", StringComparison.OrdinalIgnoreCase)
                                 && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float size))
                            next.Size = value.StartsWith("+") || value.StartsWith("-") ? current.Size + size : size;
                    }
                    next.Size = Math.Max(1, next.Size);
                    states.Add(next);
                }
            }
            AddText(pieces, text.Substring(position), states[states.Count - 1], font, fonts);
            return pieces;
        }

        private static void AddText(List<Piece> pieces, string text, State state, Font font, Dictionary<string, Font> fonts)
        {
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                    pieces.Add(null);
                if (lines[i].Length == 0)
                    continue;
                string key = state.Size.ToString(CultureInfo.InvariantCulture) + "/" + (int)state.Style;
                if (!fonts.TryGetValue(key, out Font made))
                {
                    made = new Font(font.FontFamily, state.Size, state.Style, GraphicsUnit.Point);
                    fonts.Add(key, made);
                }
                pieces.Add(new Piece { Text = lines[i], Font = made, Color = state.Color });
            }
        }

        /// <summary>Breaks the runs into lines of words; a word that does not fit starts a new line.</summary>
        private static List<List<Piece>> Layout(Graphics graphics, List<Piece> pieces, StringFormat format, int width, bool wordWrap)
        {
            List<List<Piece>> lines = new List<List<Piece>> { new List<Piece>() };
            float x = 0;
            foreach (Piece piece in pieces)
            {
                if (piece == null)
                {
                    lines.Add(new List<Piece>());
                    x = 0;
                    continue;
                }
                foreach (Match word in Word.Matches(piece.Text))
                {
                    float wordWidth = graphics.MeasureString(word.Value, piece.Font, PointF.Empty, format).Width;
                    float visibleWidth = graphics.MeasureString(word.Value.TrimEnd(' '), piece.Font, PointF.Empty, format).Width;
                    List<Piece> line = lines[lines.Count - 1];
                    if (wordWrap && line.Count > 0 && x + visibleWidth > width)
                    {
                        line = new List<Piece>();
                        lines.Add(line);
                        x = 0;
                    }
                    line.Add(new Piece { Text = word.Value, Font = piece.Font, Color = piece.Color, Width = wordWidth });
                    x += wordWidth;
                }
            }
            return lines;
        }
    }
}
