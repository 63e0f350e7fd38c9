// Replacement for the ArabicSupport library (not served by a registry): gives each Arabic letter
// its joined presentation form (isolated, final, initial, medial, with the lam-alef ligatures) and
// reverses the text for left-to-right display, keeping runs of Latin letters and digits in order.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Forms per letter in Unicode's Presentation Forms-B, in letter order from U+0621 to U+063A
        // and from U+0641 to U+064A: 4 joins both ways, 2 joins only to the letter before, 1 never.
        const string FormCounts = "12222424244444222244444444" + "4444444224";
        const char Lam = '\u0644';

        static int Index(char c) => c >= '\u0621' && c <= '\u063A' ? c - '\u0621' : c >= '\u0641' && c <= '\u064A' ? c - '\u0641' + 26 : -1;
        static int Forms(char c) => Index(c) < 0 ? 0 : FormCounts[Index(c)] - '0';
        static int First(char c) => 0xFE80 + FormCounts.Take(Index(c)).Sum(n => n - '0');

        static string Reverse(string s)
        {
            char[] chars = s.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        public static bool HasArabicGlyphs(string text) => text.Any(c => c >= '\u0600' && c <= '\u06FF');

        public static string Fix(string text)
        {
            StringBuilder shaped = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                char prev = i > 0 ? text[i - 1] : '\0';
                char next = i + 1 < text.Length ? text[i + 1] : '\0';
                bool joinsBefore = Forms(c) > 1 && Forms(prev) == 4;
                int alef = c == Lam ? "\u0622\u0623\u0625\u0627".IndexOf(next) : -1;
                if (alef >= 0)
                {
                    shaped.Append((char)(0xFEF5 + 2 * alef + (joinsBefore ? 1 : 0)));
                    i++;
                }
                else if (Forms(c) == 0) shaped.Append(c);
                else
                {
                    bool joinsAfter = Forms(c) == 4 && Forms(next) > 1;
                    int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
                    shaped.Append((char)(First(c) + form));
                }
            }
            const string other = @"[^\s\u0600-\u06FF\uFE70-\uFEFF]";
            return Regex.Replace(Reverse(shaped.ToString()), other + @"(?:[^\u0600-\u06FF\uFE70-\uFEFF]*" + other + ")?", m => Reverse(m.Value));
        }
    }
}
