using System.Text;

// In the business layer's namespace: the receipt code in ComBusinessLayer.BaseBusiness calls these
// from files that import no SeviceLayer namespace in common.
namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Fixed-width text for receipts. Width is counted in printer columns: an ASCII character is
    /// one column, any other (Chinese) character two, as in the GBK code page the printers use.
    /// Text wider than len is cut to its leading characters that fit (a two-column character is
    /// never split); the rest is filled with the pad text.
    /// </summary>
    public static class StringExtensions
    {
        private static int CharWidth(char c)
        {
            return c < 0x80 ? 1 : 2;
        }

        private static string Cut(string s, int len, out int width)
        {
            var sb = new StringBuilder();
            width = 0;
            foreach (char c in s ?? "")
            {
                int cw = CharWidth(c);
                if (width + cw > len) break;
                sb.Append(c);
                width += cw;
            }
            return sb.ToString();
        }

        private static string Fill(string pad, int columns)
        {
            if (string.IsNullOrEmpty(pad)) pad = " ";
            var sb = new StringBuilder();
            int w = 0;
            while (true)
            {
                bool added = false;
                foreach (char c in pad)
                {
                    if (w + CharWidth(c) > columns) break;
                    sb.Append(c);
                    w += CharWidth(c);
                    added = true;
                }
                if (!added || w >= columns) break;
            }
            return sb.ToString();
        }

        /// <summary>Left-aligned: the text, then pad up to len columns ("-" by default, so
        /// "-".SubStringByCharRight(n) is a separator line).</summary>
        public static string SubStringByCharRight(this string str, int len, string pad = "-")
        {
            int w;
            string text = Cut(str, len, out w);
            return text + Fill(pad, len - w);
        }

        /// <summary>Right-aligned: pad up to len columns, then the text.</summary>
        public static string SubStringByCharLeft(this string str, int len, string pad = " ")
        {
            int w;
            string text = Cut(str, len, out w);
            return Fill(pad, len - w) + text;
        }

        /// <summary>Centred in len columns; an odd spare column goes to the right, or to the left
        /// when oddToLeft is 1.</summary>
        public static string SubStringByCharCenter(this string str, int len, string pad = " ", int oddToLeft = 0)
        {
            int w;
            string text = Cut(str, len, out w);
            int spare = len - w;
            int left = oddToLeft == 1 ? spare - spare / 2 : spare / 2;
            return Fill(pad, left) + text + Fill(pad, spare - left);
        }
    }
}
