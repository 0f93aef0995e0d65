// Part of the stand-in for Syncfusion.Calculate.CalcEngine: reads formula text and computes it.
// Values are double, bool or string. Precedence, lowest first: if-then-else, or, xor, and, not,
// comparisons, + -, * /, ^, unary minus (so -2^2 is 4, as in a spreadsheet).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Syncfusion.Calculate
{
  /// <summary>
  /// Splits the formula into tokens that always end with an End token, then a recursive-descent
  /// parser computes each value while it reads, with one method per precedence level passing its
  /// result up to the next. The reserved word operators become tokens only when a list is passed
  /// in. In the branch that if-then-else or the IF function does not take, m_bSkip is set, so the
  /// branch is still parsed but no operator or function is applied, and an error such as #DIV/0! in
  /// it is never raised. Text that does not parse throws SyntaxException, and a bad value throws
  /// ValueException with its spreadsheet code. ToText and FromText turn values into the text that
  /// library functions receive and back.
  /// </summary>
  internal class FormulaParser
  {
    /// <summary>Text that is no formula.</summary>
    internal class SyntaxException : Exception
    {
      internal SyntaxException(string message) : base(message) { }
    }

    /// <summary>A spreadsheet error value such as #DIV/0!; the message is the code.</summary>
    internal class ValueException : Exception
    {
      internal ValueException(string code) : base(code) { }
    }

    private enum ETokenKind { Number, Text, Name, Symbol, Word, End }

    // Indexes into the reserved word operators.
    private const int cOr = 0, cAnd = 1, cXor = 2, cIf = 3, cThen = 4, cElse = 5, cNot = 6;

    private class Token
    {
      internal ETokenKind Kind;
      internal string Text;
      internal double Number;
      internal int Word;
    }

    private List<Token> m_cTokens = new List<Token>();
    private int m_nPos;
    private Dictionary<string, Func<object[], object>> m_cFunctions;
    // While set, the branch being read is not taken: it is parsed but not computed.
    private bool m_bSkip;

    internal FormulaParser(string formula, Dictionary<string, Func<object[], object>> functions, string[] reservedWords)
    {
      m_cFunctions = functions;
      Tokenize(formula, reservedWords);
    }

    internal object Evaluate()
    {
      if (m_cTokens.Count == 1)
      {
        throw new SyntaxException("empty formula");
      }
      object oValue = ParseExpression();
      if (Current.Kind != ETokenKind.End)
      {
        throw new SyntaxException("unexpected '" + Current.Text + "'");
      }
      return oValue;
    }

    #region Tokens

    private Token Current
    {
      get { return m_cTokens[m_nPos]; }
    }

    private bool IsSymbol(string s)
    {
      return Current.Kind == ETokenKind.Symbol && Current.Text == s;
    }

    private bool IsWord(int word)
    {
      return Current.Kind == ETokenKind.Word && Current.Word == word;
    }

    private void Expect(string s)
    {
      if (!IsSymbol(s))
      {
        throw new SyntaxException("'" + s + "' expected");
      }
      m_nPos++;
    }

    private void Tokenize(string s, string[] reservedWords)
    {
      string sDecimal = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
      string sSeparator = CalcEngine.ParseArgumentSeparator.ToString();
      int i = 0;
      while (i < s.Length)
      {
        char c = s[i];
        if (Char.IsWhiteSpace(c))
        {
          i++;
          continue;
        }

        int nWord;
        int nLength = MatchReservedWord(s, i, reservedWords, out nWord);
        if (nLength > 0)
        {
          m_cTokens.Add(new Token() { Kind = ETokenKind.Word, Word = nWord, Text = s.Substring(i, nLength) });
          i += nLength;
        }
        else if (Char.IsDigit(c) || (String.Compare(s, i, sDecimal, 0, sDecimal.Length) == 0 && i + sDecimal.Length < s.Length && Char.IsDigit(s[i + sDecimal.Length])))
        {
          int nStart = i;
          while (i < s.Length && (Char.IsDigit(s[i]) || String.Compare(s, i, sDecimal, 0, sDecimal.Length) == 0))
          {
            i += Char.IsDigit(s[i]) ? 1 : sDecimal.Length;
          }
          if (i < s.Length && (s[i] == 'E' || s[i] == 'e'))
          {
            int nExp = i + 1;
            if (nExp < s.Length && (s[nExp] == '+' || s[nExp] == '-'))
            {
              nExp++;
            }
            if (nExp < s.Length && Char.IsDigit(s[nExp]))
            {
              i = nExp;
              while (i < s.Length && Char.IsDigit(s[i]))
              {
                i++;
              }
            }
          }
          string sNumber = s.Substring(nStart, i - nStart);
          double d;
          if (!Double.TryParse(sNumber, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
          {
            throw new SyntaxException("bad number " + sNumber);
          }
          m_cTokens.Add(new Token() { Kind = ETokenKind.Number, Number = d, Text = sNumber });
        }
        else if (c == '"')
        {
          // "" inside a string stands for one quote
          StringBuilder sb = new StringBuilder();
          i++;
          while (true)
          {
            if (i >= s.Length)
            {
              throw new SyntaxException("unterminated string");
            }
            if (s[i] == '"')
            {
              if (i + 1 < s.Length && s[i + 1] == '"')
              {
                sb.Append('"');
                i += 2;
                continue;
              }
              i++;
              break;
            }
            sb.Append(s[i]);
            i++;
          }
          m_cTokens.Add(new Token() { Kind = ETokenKind.Text, Text = sb.ToString() });
        }
        else if (Char.IsLetter(c) || c == '_')
        {
          int nStart = i;
          while (i < s.Length && (Char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.'))
          {
            i++;
          }
          m_cTokens.Add(new Token() { Kind = ETokenKind.Name, Text = s.Substring(nStart, i - nStart) });
        }
        else
        {
          string sSymbol = null;
          if (i + 1 < s.Length)
          {
            string sTwo = s.Substring(i, 2);
            if (sTwo == "<>" || sTwo == "<=" || sTwo == ">=")
            {
              sSymbol = sTwo;
            }
          }
          if (sSymbol == null)
          {
            if ("+-*/^=<>()".IndexOf(c) >= 0)
            {
              sSymbol = c.ToString();
            }
            else if (c.ToString() == sSeparator)
            {
              sSymbol = ",";
            }
            else
            {
              throw new SyntaxException("unknown character '" + c + "'");
            }
          }
          m_cTokens.Add(new Token() { Kind = ETokenKind.Symbol, Text = sSymbol });
          i += sSymbol.Length;
        }
      }
      m_cTokens.Add(new Token() { Kind = ETokenKind.End, Text = "" });
    }

    /// <summary>
    /// Length of the reserved word operator at pos, 0 if none. The operators are matched by their
    /// trimmed text, ignoring case; one made of letters must stand as a whole word.
    /// </summary>
    private static int MatchReservedWord(string s, int pos, string[] reservedWords, out int word)
    {
      word = -1;
      if (reservedWords == null)
      {
        return 0;
      }
      for (int n = 0; n < reservedWords.Length && n <= cNot; n++)
      {
        string sWord = reservedWords[n] == null ? "" : reservedWords[n].Trim();
        if (sWord.Length == 0 || String.Compare(s, pos, sWord, 0, sWord.Length, StringComparison.OrdinalIgnoreCase) != 0)
        {
          continue;
        }
        if (Char.IsLetter(sWord[0]))
        {
          int nEnd = pos + sWord.Length;
          if ((pos > 0 && Char.IsLetterOrDigit(s[pos - 1])) || (nEnd < s.Length && (Char.IsLetterOrDigit(s[nEnd]) || s[nEnd] == '_')))
          {
            continue;
          }
        }
        word = n;
        return sWord.Length;
      }
      return 0;
    }

    #endregion Tokens

    #region Grammar

    private object ParseExpression()
    {
      if (IsWord(cIf) && IsWordIf())
      {
        m_nPos++;
        object oCondition = ParseExpression();
        if (!IsWord(cThen))
        {
          throw new SyntaxException("'then' expected");
        }
        m_nPos++;
        bool bSkip = m_bSkip;
        bool bCondition = bSkip || ToBool(oCondition);
        m_bSkip = bSkip || !bCondition;
        object oThen = ParseExpression();
        if (!IsWord(cElse))
        {
          throw new SyntaxException("'else' expected");
        }
        m_nPos++;
        m_bSkip = bSkip || bCondition;
        object oElse = ParseExpression();
        m_bSkip = bSkip;
        return bCondition ? oThen : oElse;
      }
      return ParseOr();
    }

    /// <summary>
    /// The word form "if c then a else b" has a "then" before the if's enclosing bracket or
    /// argument ends; otherwise "if (" is the IF function.
    /// </summary>
    private bool IsWordIf()
    {
      int nDepth = 0;
      for (int i = m_nPos + 1; i < m_cTokens.Count; i++)
      {
        Token t = m_cTokens[i];
        if (t.Kind == ETokenKind.Symbol && t.Text == "(")
        {
          nDepth++;
        }
        else if (t.Kind == ETokenKind.Symbol && t.Text == ")")
        {
          if (--nDepth < 0)
          {
            return false;
          }
        }
        else if (nDepth == 0 && t.Kind == ETokenKind.Symbol && t.Text == ",")
        {
          return false;
        }
        else if (nDepth == 0 && t.Kind == ETokenKind.Word && t.Word == cThen)
        {
          return true;
        }
      }
      return false;
    }

    private object ParseOr()
    {
      object oLeft = ParseXor();
      while (IsWord(cOr))
      {
        m_nPos++;
        object oRight = ParseXor();
        if (!m_bSkip)
        {
          oLeft = ToBool(oLeft) | ToBool(oRight);
        }
      }
      return oLeft;
    }

    private object ParseXor()
    {
      object oLeft = ParseAnd();
      while (IsWord(cXor))
      {
        m_nPos++;
        object oRight = ParseAnd();
        if (!m_bSkip)
        {
          oLeft = ToBool(oLeft) ^ ToBool(oRight);
        }
      }
      return oLeft;
    }

    private object ParseAnd()
    {
      object oLeft = ParseNot();
      while (IsWord(cAnd))
      {
        m_nPos++;
        object oRight = ParseNot();
        if (!m_bSkip)
        {
          oLeft = ToBool(oLeft) & ToBool(oRight);
        }
      }
      return oLeft;
    }

    private object ParseNot()
    {
      if (IsWord(cNot))
      {
        m_nPos++;
        object oValue = ParseNot();
        return m_bSkip ? oValue : (object)!ToBool(oValue);
      }
      return ParseComparison();
    }

    private object ParseComparison()
    {
      object oLeft = ParseAdditive();
      while (IsSymbol("=") || IsSymbol("<>") || IsSymbol("<") || IsSymbol(">") || IsSymbol("<=") || IsSymbol(">="))
      {
        string sOp = Current.Text;
        m_nPos++;
        object oRight = ParseAdditive();
        if (!m_bSkip)
        {
          int n = Compare(oLeft, oRight);
          switch (sOp)
          {
            case "=": oLeft = n == 0; break;
            case "<>": oLeft = n != 0; break;
            case "<": oLeft = n < 0; break;
            case ">": oLeft = n > 0; break;
            case "<=": oLeft = n <= 0; break;
            default: oLeft = n >= 0; break;
          }
        }
      }
      return oLeft;
    }

    private object ParseAdditive()
    {
      object oLeft = ParseTerm();
      while (IsSymbol("+") || IsSymbol("-"))
      {
        bool bPlus = Current.Text == "+";
        m_nPos++;
        object oRight = ParseTerm();
        if (!m_bSkip)
        {
          oLeft = bPlus ? ToNumber(oLeft) + ToNumber(oRight) : ToNumber(oLeft) - ToNumber(oRight);
        }
      }
      return oLeft;
    }

    private object ParseTerm()
    {
      object oLeft = ParsePower();
      while (IsSymbol("*") || IsSymbol("/"))
      {
        bool bTimes = Current.Text == "*";
        m_nPos++;
        object oRight = ParsePower();
        if (!m_bSkip)
        {
          double dRight = ToNumber(oRight);
          if (!bTimes && dRight == 0)
          {
            throw new ValueException("#DIV/0!");
          }
          oLeft = bTimes ? ToNumber(oLeft) * dRight : ToNumber(oLeft) / dRight;
        }
      }
      return oLeft;
    }

    private object ParsePower()
    {
      object oLeft = ParseUnary();
      while (IsSymbol("^"))
      {
        m_nPos++;
        object oRight = ParseUnary();
        if (!m_bSkip)
        {
          oLeft = CheckNumber(Math.Pow(ToNumber(oLeft), ToNumber(oRight)));
        }
      }
      return oLeft;
    }

    private object ParseUnary()
    {
      if (IsSymbol("-") || IsSymbol("+"))
      {
        bool bMinus = Current.Text == "-";
        m_nPos++;
        object oValue = ParseUnary();
        if (m_bSkip)
        {
          return oValue;
        }
        return bMinus ? -ToNumber(oValue) : ToNumber(oValue);
      }
      return ParsePrimary();
    }

    private object ParsePrimary()
    {
      Token t = Current;
      switch (t.Kind)
      {
        case ETokenKind.Number:
          m_nPos++;
          return t.Number;
        case ETokenKind.Text:
          m_nPos++;
          return t.Text;
        case ETokenKind.Symbol:
          if (t.Text == "(")
          {
            m_nPos++;
            object oValue = ParseExpression();
            Expect(")");
            return oValue;
          }
          break;
        case ETokenKind.Word:
          // "if" followed by a bracket that is no word form is the IF function
          if (t.Word == cIf && m_cTokens[m_nPos + 1].Text == "(")
          {
            m_nPos++;
            return ParseCall(t.Text.Trim());
          }
          break;
        case ETokenKind.Name:
          m_nPos++;
          if (IsSymbol("("))
          {
            return ParseCall(t.Text);
          }
          if (String.Equals(t.Text, "TRUE", StringComparison.OrdinalIgnoreCase))
          {
            return true;
          }
          if (String.Equals(t.Text, "FALSE", StringComparison.OrdinalIgnoreCase))
          {
            return false;
          }
          throw new SyntaxException("unknown name " + t.Text);
      }
      throw new SyntaxException("unexpected '" + t.Text + "'");
    }

    private object ParseCall(string name)
    {
      Func<object[], object> oFunction;
      if (!m_cFunctions.TryGetValue(name.ToUpperInvariant(), out oFunction))
      {
        throw new SyntaxException("unknown function " + name);
      }
      Expect("(");
      List<object> cArgs = new List<object>();
      bool bIf = String.Equals(name, "IF", StringComparison.OrdinalIgnoreCase);
      bool bSkip = m_bSkip;
      if (!IsSymbol(")"))
      {
        while (true)
        {
          // IF computes only the branch it takes
          if (bIf && cArgs.Count > 0)
          {
            bool bCondition = bSkip || ToBool(cArgs[0]);
            m_bSkip = bSkip || (cArgs.Count == 1 ? !bCondition : bCondition);
          }
          cArgs.Add(ParseExpression());
          if (!IsSymbol(","))
          {
            break;
          }
          m_nPos++;
        }
      }
      m_bSkip = bSkip;
      Expect(")");
      if (m_bSkip)
      {
        return null;
      }
      return oFunction(cArgs.ToArray());
    }

    #endregion Grammar

    #region Values

    internal static double ToNumber(object value)
    {
      if (value is double)
      {
        return (double)value;
      }
      if (value is bool)
      {
        return (bool)value ? 1.0 : 0.0;
      }
      double d;
      string s = value as string;
      if (s != null && Double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
      {
        return d;
      }
      throw new ValueException("#VALUE!");
    }

    internal static bool ToBool(object value)
    {
      if (value is bool)
      {
        return (bool)value;
      }
      string s = value as string;
      if (s != null)
      {
        if (String.Equals(s, "TRUE", StringComparison.OrdinalIgnoreCase))
        {
          return true;
        }
        if (String.Equals(s, "FALSE", StringComparison.OrdinalIgnoreCase))
        {
          return false;
        }
      }
      return ToNumber(value) != 0;
    }

    internal static string ToString(object value)
    {
      return value is string ? (string)value : ToText(value, false);
    }

    internal static double CheckNumber(double d)
    {
      if (Double.IsNaN(d) || Double.IsInfinity(d))
      {
        throw new ValueException("#NUM!");
      }
      return d;
    }

    /// <summary>
    /// Numbers and booleans compare as numbers; otherwise both compare as text, ignoring case.
    /// </summary>
    private static int Compare(object left, object right)
    {
      if (!(left is string) && !(right is string))
      {
        return ToNumber(left).CompareTo(ToNumber(right));
      }
      return String.Compare(ToString(left), ToString(right), true, CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// A value as text: numbers in the current culture (round-trip precision for arguments),
    /// booleans as TRUE/FALSE, strings in quotes when quoted is set.
    /// </summary>
    internal static string ToText(object value, bool quoted)
    {
      if (value is double)
      {
        return ((double)value).ToString(quoted ? "R" : "G", CultureInfo.CurrentCulture);
      }
      if (value is bool)
      {
        return (bool)value ? "TRUE" : "FALSE";
      }
      string s = value == null ? String.Empty : value.ToString();
      return quoted ? "\"" + s + "\"" : s;
    }

    /// <summary>
    /// The value a library function returned: a number, TRUE/FALSE, or else text (quotes removed).
    /// </summary>
    internal static object FromText(string s)
    {
      if (s == null)
      {
        return String.Empty;
      }
      double d;
      if (Double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
      {
        return d;
      }
      if (String.Equals(s, "TRUE", StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
      if (String.Equals(s, "FALSE", StringComparison.OrdinalIgnoreCase))
      {
        return false;
      }
      if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
      {
        return s.Substring(1, s.Length - 2);
      }
      return s;
    }

    #endregion Values
  }
}
