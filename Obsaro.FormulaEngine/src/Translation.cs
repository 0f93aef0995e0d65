/*
 * Rewrites the shorthand calls complexsumang and complexsummag inside a formula string into
 * expressions built from SUM, COMPLEX, POLAR and related functions. replace asks next for the
 * earliest keyword, copies the text before it unchanged, and passes the rest to that translation's
 * translate. translate appends its expansion to a shared StringBuilder and reports how many
 * characters it used. If any expansion fails, replace gives back the input untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Obsaro.FormulaEngine
{
    abstract class Translation
    {
        /// <summary>
        /// Keyword matched without regard to case; replace skips its length before translating.
        /// </summary>
        protected string m_sFrom;
        // translate a string and return its uncosumed length
        protected abstract int translate(string s, ref StringBuilder ret);
        /// <summary>
        /// next searches these in order, and a tie at the same index keeps the earlier entry
        /// because only a strictly smaller index replaces the current match.
        /// </summary>
        static readonly Translation[] s_translations = new Translation[] {
            new Paired("complexsumang", "IMDEGREES ( COMPLEX ( SUM ( {0} ) , SUM ( {1} ) ) )"),
            new Paired("complexsummag", "IMABS ( COMPLEX ( SUM ( {0} ) , SUM ( {1} ) ) )")
        };
        protected Translation(string sFrom)
        {
            m_sFrom = sFrom;
        }

        #region static functions
        /// <summary>
        /// Sentinel meaning no match yet; int.MaxValue so any real index is smaller.
        /// </summary>
        const int kNull = int.MaxValue;
        /// <summary>
        /// Moves pos to the start of the earliest keyword at or after pos and returns that
        /// translation; when none occurs, pos becomes s.Length and null is returned.
        /// </summary>
        protected static Translation next(string s, ref int pos)
        {
            Translation cNext = null;
            int nNext = kNull;

            foreach (Translation c in s_translations)
            {
                int n = s.Substring(pos).IndexOf(c.m_sFrom, StringComparison.OrdinalIgnoreCase);
                if (n != -1 && n < nNext)
                {
                    cNext = c;
                    nNext = n;
                }
            }
            pos = cNext == null ? s.Length : pos + nNext;
            return cNext;
        }

        /// <summary>
        /// Returns the rewritten formula, or s unchanged if any expansion returns -1, so a
        /// malformed call never leaves a half-translated result.
        /// </summary>
        internal static string replace(string s)
        {
            StringBuilder ret = new StringBuilder();
            int pos = 0;
            while (true)
            {
                int nLastPos = pos;
                Translation cTranslation = next(s, ref pos);
                ret.Append(s.Substring(nLastPos, pos - nLastPos));
                if (cTranslation == null)
                    break;

                pos += cTranslation.m_sFrom.Length;
                // translate sees only the text after the keyword and returns how many of those
                // characters it used.
                int uncost = cTranslation.translate(s.Substring(pos), ref ret);
                if (uncost == -1)
                    return s;

                pos += uncost;
            }
            return ret.ToString();
        }
        #endregion

        /// <summary>
        /// Appends fixed text in place of the keyword and uses nothing after it.
        /// </summary>
        class Simple : Translation
        {
            string m_sTo;
            internal Simple(string sFrom, string sTo)
                : base(sFrom)
            {
                m_sTo = sTo;
            }
            protected override int translate(string s, ref StringBuilder ret)
            {
                ret.Append(m_sTo);
                return 0;
            }
        }

        internal class Paired : Translation
        {
            string m_sTo;
            internal Paired(string sFrom, string sTo)
                : base(sFrom)
            {
                m_sTo = sTo;
            }
            /// <summary>
            /// Expects a parenthesized argument list right after the keyword; the outer parentheses
            /// are not kept, and arguments split only at the top level and outside double quotes.
            /// </summary>
            protected override int translate(string s, ref StringBuilder ret)
            {
                bool bRare = false;
                int iOpen = 0;

                List<string> ls = new List<string>();
                string sTemp = string.Empty;
                for (int i = 0; i < s.Length; i++)
                {
                    // Splits arguments on the list separator, except inside a quoted string or
                    // inside nested parentheses.
                    if (s[i] == FormatHelper.ListSeparator)
                    {
                        if (!bRare && iOpen <= 1)//#parameter separator
                        {
                            ls.Add(sTemp.Trim());
                            sTemp = string.Empty;
                            continue;
                        }
                    }

                    switch (s[i])
                    {
                        case '(':
                            if (!bRare)
                                if (++iOpen == 1)
                                    continue;
                            break;
                        case ')':
                            if (!bRare)
                                if (--iOpen == 0)
                                {
                                    // The count before the last argument is added must be odd, so
                                    // the total is even; e.g. a, b, c collected, then d makes
                                    // four, giving pairs (a, b) and (c, d).
                                    if (ls.Count % 2 != 1)
                                        return -1;
                                    ls.Add(sTemp.Trim());

                                    StringBuilder sb1 = new StringBuilder();
                                    StringBuilder sb2 = new StringBuilder();
                                    for (int j = 0; j < ls.Count;)
                                    {
                                        // Each pair feeds one POLAR term; its IMREAL goes to sb1
                                        // and its IMIMAGINARY to sb2, with " , " between terms
                                        // from the second pair on.
                                        string sPolar = string.Format("POLAR ( {0} , {1} )", ls[j], ls[j + 1]);
                                        j += 2;
                                        if (j > 2)
                                            sb1.Append(" , ");

                                        sb1.Append(string.Format("IMREAL ( {0} )", sPolar));

                                        //term end
                                        if (j > 2)
                                            sb2.Append(" , ");

                                        sb2.Append(string.Format("IMIMAGINARY ( {0} )", sPolar));
                                    }
                                    ret.Append(string.Format(m_sTo, sb1, sb2));
                                    // The used length runs through the closing parenthesis, so
                                    // replace resumes just after it; input that ends before it
                                    // returns -1.
                                    return 1 + i;
                                }
                            break;
                        // Toggles quoted mode, in which parentheses and separators are copied as
                        // plain text.
                        case '\"':
                            bRare = !bRare;
                            break;
                    }
                    sTemp += s[i];
                }
                return -1;
            }
        }
    }
}
