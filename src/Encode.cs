using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SvLib
{
    public static class Encode
    {
        /// <summary>
        /// Unicode<=>Chinese
        /// </summary>
        public static class Unicode
        {
            /// <summary>
            /// Unicode String To Chinese String
            /// </summary>
            public static string UnicodeToChinese(string unicodeString)
            {
                if (string.IsNullOrEmpty(unicodeString))
                    return string.Empty;

                try
                {
                    Regex re = new Regex(@"\\u[0123456789abcdef]{4}", RegexOptions.IgnoreCase);
                    MatchCollection mc = re.Matches(unicodeString);
                    // Each match is replaced everywhere in the running string, so a repeated
                    // escape is handled at its first match and later matches change nothing; any
                    // exception yields the literal text "error".
                    return mc.Cast<Match>().Aggregate(unicodeString, (current, ma) => current.Replace(ma.Value, UnicodeToChar(ma.Value).ToString()));
                }
                catch (Exception) { return "error"; }
            }

            /// <summary>
            /// Unicode Char To Chinese Char
            /// </summary>
            private static char UnicodeToChar(string unicode)
            {
                return (char)int.Parse(unicode.Remove(0, 2), NumberStyles.HexNumber);
            }

            /// <summary>
            /// Chinese String To Unicode String
            /// </summary>
            public static string ChineseToUnicode(string chinese)
            {
                byte[] bts = Encoding.Unicode.GetBytes(chinese);
                string r = "";
                string t = "";
                for (int i = 0; i < bts.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        t = Convert.ToString(bts[i], 16);
                        if (t.Length < 2) t = "0" + t;
                    }
                    else
                    {
                        string tt = Convert.ToString(bts[i], 16);
                        if (tt.Length < 2) tt = "0" + tt;
                        r = r + "\\u" + tt + t;
                    }
                }
                return r;
            }
        }
    }
}
