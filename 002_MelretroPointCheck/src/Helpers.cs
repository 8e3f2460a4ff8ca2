/*
 * Small formatting and comparison helpers used by the dashboards, the error traces and the
 * version checks of the gatherer, and the forms' placing of aligned link text under Mono.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Melretro.PointCheckCore
{
    public static class Helpers
    {
        private static readonly string[] byteUnits = { "KB", "MB", "GB", "TB", "PB", "EB" };

        /// <summary>
        /// Formats a byte count with three significant digits and a unit, the way Explorer does:
        /// 532 gives "532 bytes", 1536 gives "1.50 KB" and 17179869184 gives "16.0 GB".
        /// </summary>
        public static string StrFormatByteSize(ulong size)
        {
            if (size < 1024)
            {
                return size + " bytes";
            }
            double value = size / 1024.0;
            int unit = 0;
            while (value >= 1000 && unit < byteUnits.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            // Truncate rather than round, so 1023.9 KB never shows as "1024 KB".
            string number;
            if (value >= 100)
                number = Math.Floor(value).ToString("0");
            else if (value >= 10)
                number = (Math.Floor(value * 10) / 10).ToString("0.0");
            else
                number = (Math.Floor(value * 100) / 100).ToString("0.00");
            return number + " " + byteUnits[unit];
        }

        /// <summary>
        /// The message of the exception followed by those of its inner exceptions, one per line.
        /// </summary>
        public static string GetCombinedExceptionText(Exception ex)
        {
            StringBuilder text = new StringBuilder();
            for (Exception current = ex; current != null; current = current.InnerException)
            {
                if (text.Length > 0)
                {
                    text.Append("\r\n");
                }
                text.Append(current.Message);
            }
            return text.ToString();
        }

        /// <summary>
        /// Compares dotted numeric versions part by part, a missing part counting as 0: 1 when a
        /// is the greater, -1 when b is, 0 when equal. "4.0.30319.0" is greater than "2.0.50727.0".
        /// </summary>
        public static int CompareVersionString(string a, string b)
        {
            string[] partsA = a.Split('.');
            string[] partsB = b.Split('.');
            for (int i = 0; i < Math.Max(partsA.Length, partsB.Length); i++)
            {
                int valueA = i < partsA.Length ? int.Parse(partsA[i]) : 0;
                int valueB = i < partsB.Length ? int.Parse(partsB[i]) : 0;
                int result = CompareInt(valueA, valueB);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }

        /// <summary>
        /// 1 when a is the greater, -1 when b is, 0 when equal.
        /// </summary>
        public static int CompareInt(int a, int b)
        {
            return a > b ? 1 : (a < b ? -1 : 0);
        }

        /// <summary>
        /// Mono's LinkLabel measures its link areas with a StringFormat that already aligns them
        /// as TextAlign says and then moves them by that alignment once more, so they fall right
        /// of or below the text they clip, and the text is drawn cut or not at all. Marking the
        /// labels top left there, while their StringFormat keeps the alignment, moves them once.
        /// </summary>
        public static void AlignLinksOnMono(params LinkLabel[] links)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                return;
            }
            FieldInfo textAlign = typeof(Label).GetField("text_align", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (LinkLabel link in links)
            {
                textAlign.SetValue(link, ContentAlignment.TopLeft);
            }
        }
    }
}
