/*
 * Splits raw PDF bytes into tokens and objects without building a tree: every method is static and
 * works on a byte array plus a start index, returning the token's bytes or value and giving,
 * through an out parameter, the index just past what it consumed. GetTokenTypeAt classifies the
 * next token by its first byte, looking ahead over up to two more tokens so that "N G R" reads as
 * a reference and "N G obj" as an object header. ParseObjectAt and ParseTypedToken then dispatch
 * to the matching reader for arrays, dictionaries, strings, references or bare words. Callers
 * chain reads by passing each end back in as the next start, and the readers skip leading
 * whitespace themselves, so end may rest on whitespace. Higher helpers build on these: array and
 * number lists, indirect object bodies, inline image key/value runs and stream data, with failures
 * reported through ThrowParseError as FilterException.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Text;
using App.Forms;
using CMapMapping;
using PdfAppearance;

namespace App.Rendering {
  internal class PdfLexer {
    /// <summary>
    /// Protected constructor; every member is static, so callers use the class without creating
    /// instances.
    /// </summary>
    protected PdfLexer() {
    }
    /// <summary>
    /// True for the six whitespace bytes of IsWhiteSpace and the nine bytes of IsDelimiter, the
    /// same answer as IsWhiteSpace(value) || IsDelimiter(value); ParseTypedToken uses this combined
    /// form to end a bare token.
    /// </summary>
    public static bool IsWhiteSpaceOrDelimiter(byte value) {
      switch (value) {
        case 0:
        case 9:
        case 10:
        case 12:
        case 13:
        case 32:
        case 40:
        case 41:
        case 47:
        case 60:
        case 62:
        case 91:
        case 93:
        case 123:
        case 125:
        return true;
        default:
        return false;
      }
    }
    public static bool IsWhiteSpace(byte value) {
      switch (value) {
        case 0:
        case 9:
        case 10:
        case 12:
        case 13:
        case 32:
        return true;
        default:
        return false;
      }
    }
    /// <summary>
    /// Delimiters are the bytes (, ), &lt;, &gt;, [, ], {, } and the name slash /. The percent sign
    /// is not among them, so a run such as 12%x scans as one token in the shared scanning loops;
    /// ParseNameAt trims numbers at the percent sign on its own.
    /// </summary>
    public static bool IsDelimiter(byte value) {
      if (value != 40 && value != 41 && value != 60 && value != 62 && value != 91 && value != 93 && value != 123 && value != 125 && value != 47)
      return false;
      return true;
    }
    /// <summary>
    /// True only when the look-ahead in GetTokenTypeAt sees number, number, R at the start, for
    /// example "5 0 R"; a lone number or "5 0 obj" gives false.
    /// </summary>
    public static bool IsIndirectReference(byte[] data) {
      return PdfLexer.GetTokenType(data) == PdfObjectKind.Reference;
    }
    /// <summary>
    /// Reads the first two numbers of a reference or object header: "12 0 R" gives 12 and 0. Both
    /// outputs stay -1 for null input, and the second read starts where the first ended. A
    /// non-numeric first or second token makes ParseIntAt throw FilterException.
    /// </summary>
    public static void ReadObjectId(byte[] data, out int objectNumber, out int generation) {
      objectNumber = -1;
      generation = -1;
      if (data != null) {
        int position = 0;
        objectNumber = PdfLexer.ParseInt(data, out position);
        generation = PdfLexer.ParseIntAt(data, position, out position);
      }
    }
    /// <summary>
    /// Returns the raw bytes of each top-level element as produced by ParseObjectAt, so nested
    /// arrays, dictionaries and references come back whole. Input that is not an array gives an
    /// empty list.
    /// </summary>
    public static List<object> ParseArrayElements(byte[] data) {
      List<object> list = new List<object>();
      if (PdfLexer.GetTokenType(data) == PdfObjectKind.Array) {
        int position;
        // GetTokenType has already confirmed that the first non-whitespace byte is '[', so this
        // scan stops there and cannot run past the end.
        for (position = 0; data[position] != 91; ++position) {
        }
        ++position;
        // The closing ']' classifies as Unknown, so reaching it ends the loop through the break
        // below; EndOfData ends it when the array is unterminated.
        while (PdfLexer.GetTokenTypeAt(data, position, 0) != PdfObjectKind.EndOfData) {
          if (PdfLexer.GetTokenTypeAt(data, position, 0) != PdfObjectKind.Unknown) {
            byte[] element = PdfLexer.ParseObjectAt(data, position, out position);
            // An empty token, which ParseObjectAt yields at a delimiter it has no reader for, such
            // as '{', is dropped and the position moves by one byte so the loop still advances.
            if (element != null && element.Length > 0)
            list.Add(element);
            else
            ++position;
          }
          else
          break;
        }
      }
      return list;
    }
    /// <summary>
    /// Each element goes through ParseDouble, so every element must be a plain number; a name,
    /// nested array or reference makes ParseDouble throw FilterException. Example: "[0 0 612.5
    /// 792]" gives {0, 0, 612.5, 792}.
    /// </summary>
    public static double[] ParseDoubleArray(byte[] data) {
      List<object> list = PdfLexer.ParseArrayElements(data);
      double[] values = new double[list.Count];
      for (int index = 0; index < list.Count; ++index) {
        byte[] element = (byte[]) list[index];
        values[index] = PdfLexer.ParseDouble(element);
      }
      return values;
    }
    /// <summary>
    /// Same as ParseDoubleArray but through ParseInt, which truncates toward zero: "[1.9 -2.9]"
    /// gives {1, -2}.
    /// </summary>
    public static int[] ParseIntArray(byte[] data) {
      List<object> list = PdfLexer.ParseArrayElements(data);
      int[] values = new int[list.Count];
      for (int index = 0; index < list.Count; ++index) {
        byte[] element = (byte[]) list[index];
        values[index] = PdfLexer.ParseInt(element);
      }
      return values;
    }
    /// <summary>
    /// Reads up to four numbers as left, bottom, right, top; missing ones stay 0, so input that is
    /// not an array yields an all-zero box. The corners are then normalized so that left &lt;=
    /// right and bottom &lt;= top: "[10 20 5 8]" gives left 5, bottom 8, right 10, top 20.
    /// </summary>
    public static void ParseBoundingBox(byte[] data, out double left, out double bottom, out double right, out double top) {
      top = 0.0;
      right = 0.0;
      bottom = 0.0;
      left = 0.0;
      double[] values = PdfLexer.ParseDoubleArray(data);
      if (values != null) {
        if (values.Length != 0)
        left = values[0];
        if (values.Length > 1)
        bottom = values[1];
        if (values.Length > 2)
        right = values[2];
        if (values.Length > 3)
        top = values[3];
      }
      if (left > right) {
        double swap = left;
        left = right;
        right = swap;
      }
      // Equal values need no swap, so the method returns here unless bottom is above top.
      if (bottom <= top)
      return;
      double swapVertical = bottom;
      bottom = top;
      top = swapVertical;
    }
    public static PdfObjectKind GetTokenType(byte[] data) {
      return PdfLexer.GetTokenTypeAt(data, 0, 0);
    }
    /// <summary>
    /// Classifies the token at start, after skipping whitespace, by its first byte and short
    /// keyword checks; it moves no position. depth limits the number look-ahead to two further
    /// tokens, and outside callers pass 0. Null data or only whitespace gives EndOfData.
    /// </summary>
    public static PdfObjectKind GetTokenTypeAt(byte[] data, int start, int depth) {
      if (data == null)
      return PdfObjectKind.EndOfData;
      int index;
      for (index = start; index < data.Length && PdfLexer.IsWhiteSpace(data[index]); ++index) {
      }
      if (index >= data.Length)
      return PdfObjectKind.EndOfData;
      PdfObjectKind kind;
      switch (data[index]) {
        // '#' counts as a string because ParseStringAt puts that byte in front of every decoded
        // string it returns, so such results still classify as strings when lexed again.
        case 35:
        case 40:
        kind = PdfObjectKind.String;
        break;
        case 37:
        kind = PdfObjectKind.Comment;
        break;
        case 47:
        kind = PdfObjectKind.Name;
        break;
        case 60:
        // '<<' opens a dictionary and a single '<' a hex string; a '<' as the last byte cannot be
        // told apart and gives Unknown.
        if (index + 1 < data.Length) {
          if (data[index + 1] == 60)
          kind = PdfObjectKind.Dictionary;
          else
          kind = PdfObjectKind.String;
        } else
        kind = PdfObjectKind.Unknown;
        break;
        case 91:
        kind = PdfObjectKind.Array;
        break;
        case 123:
        kind = PdfObjectKind.PostScriptFunction;
        break;
        case 45:
        case 46:
        case 48:
        case 49:
        case 50:
        case 51:
        case 52:
        case 53:
        case 54:
        case 55:
        case 56:
        case 57:
        // Skips the rest of the number so the look-ahead below starts at the byte after it.
        while (index < data.Length && !PdfLexer.IsWhiteSpace(data[index]) && !PdfLexer.IsDelimiter(data[index]))
        ++index;
        // For "1 0 R", depth 0 recurses on "0", which recurses at depth 2 on "R" and gets
        // Reference; that result passes back up unchanged, and "1 0 obj" yields ObjectStart the
        // same way. For "1 2 3" the third number sits at depth 2 where no further look-ahead
        // happens, and any other result, such as Unknown for "1 R", falls back to Number. A number
        // at the data end or directly before a delimiter, as in "1]", is a plain Number.
        if (index != data.Length && !PdfLexer.IsDelimiter(data[index]) && depth < 2) {
          kind = PdfLexer.GetTokenTypeAt(data, index, depth + 1);
          if (kind != PdfObjectKind.Number && kind != PdfObjectKind.Reference && kind != PdfObjectKind.ObjectStart)
          kind = PdfObjectKind.Number;
        } else
        kind = PdfObjectKind.Number;
        break;
        case 82:
        case 114:
        // R or r counts as a reference only as the third token of a look-ahead chain; met directly
        // it is Unknown.
        if (depth == 2)
        kind = PdfObjectKind.Reference;
        else
        kind = PdfObjectKind.Unknown;
        break;
        // Each keyword check needs the whole keyword inside the data; a keyword cut off by the end
        // of the data gives Unknown.
        case 101:
        if (index + 5 < data.Length && data[index + 1] == 110 && data[index + 2] == 100 && data[index + 3] == 111 && data[index + 4] == 98 && data[index + 5] == 106)
        kind = PdfObjectKind.ObjectEnd;
        else
        kind = PdfObjectKind.Unknown;
        break;
        case 110:
        if (index + 3 < data.Length && data[index + 1] == 117 && data[index + 2] == 108 && data[index + 3] == 108)
        kind = PdfObjectKind.Null;
        else
        kind = PdfObjectKind.Unknown;
        break;
        case 111:
        if (index + 2 < data.Length && data[index + 1] == 98 && data[index + 2] == 106)
        kind = PdfObjectKind.ObjectStart;
        else
        kind = PdfObjectKind.Unknown;
        break;
        case 70:
        case 84:
        case 102:
        case 116:
        // The comparisons match only lowercase true, false and trailer, so tokens starting with
        // uppercase F or T reach this case but end as Unknown.
        bool isTrue = index + 3 < data.Length && data[index] == 116 && data[index + 1] == 114 && data[index + 2] == 117 && data[index + 3] == 101;
        bool isFalse = index + 4 < data.Length && data[index] == 102 && data[index + 1] == 97 && data[index + 2] == 108 && data[index + 3] == 115 && data[index + 4] == 101;
        bool isTrailer = index + 6 < data.Length && data[index] == 116 && data[index + 1] == 114 && data[index + 2] == 97 && data[index + 3] == 105 && data[index + 4] == 108 && data[index + 5] == 101 && data[index + 6] == 114;
        if (isTrue || isFalse)
        kind = PdfObjectKind.Boolean;
        else if (isTrailer)
        kind = PdfObjectKind.Trailer;
        else
        kind = PdfObjectKind.Unknown;
        break;
        default:
        kind = PdfObjectKind.Unknown;
        break;
      }
      return kind;
    }
    /// <summary>
    /// A lighter classifier with no look-ahead and no keyword checks beyond true and false: "1 0 R"
    /// reports Number, and any byte outside the listed cases, including the start of words such as
    /// null, reports Operator. Unlike GetTokenTypeAt it accepts '+' as the start of a number and
    /// has no case for '#', which therefore reports Operator.
    /// </summary>
    public static PdfObjectKind PeekTokenType(byte[] data, int start) {
      if (data == null)
      return PdfObjectKind.EndOfData;
      int index;
      for (index = start; index < data.Length && PdfLexer.IsWhiteSpace(data[index]); ++index) {
      }
      if (index >= data.Length)
      return PdfObjectKind.EndOfData;
      PdfObjectKind kind;
      switch (data[index]) {
        case 37:
        kind = PdfObjectKind.Comment;
        break;
        case 40:
        kind = PdfObjectKind.String;
        break;
        // ')' and '>' cannot start a token, so they report Unknown.
        case 41:
        kind = PdfObjectKind.Unknown;
        break;
        case 43:
        case 45:
        case 46:
        case 48:
        case 49:
        case 50:
        case 51:
        case 52:
        case 53:
        case 54:
        case 55:
        case 56:
        case 57:
        kind = PdfObjectKind.Number;
        break;
        case 47:
        kind = PdfObjectKind.Name;
        break;
        case 60:
        if (index + 1 < data.Length) {
          if (data[index + 1] == 60)
          kind = PdfObjectKind.Dictionary;
          else
          kind = PdfObjectKind.String;
        } else
        kind = PdfObjectKind.Unknown;
        break;
        case 62:
        kind = PdfObjectKind.Unknown;
        break;
        case 91:
        kind = PdfObjectKind.Array;
        break;
        default:
        if (data[index] == 102 && index + 4 < data.Length && (data[index + 1] == 97 && data[index + 2] == 108 && data[index + 3] == 115) && data[index + 4] == 101 || data[index] == 116 && index + 3 < data.Length && (data[index + 1] == 114 && data[index + 2] == 117 && data[index + 3] == 101)) {
          kind = PdfObjectKind.Boolean;
          break;
        }
        kind = PdfObjectKind.Operator;
        break;
      }
      return kind;
    }
    public static int ParseInt(byte[] data) {
      int end = 0;
      return PdfLexer.ParseIntAt(data, 0, out end);
    }
    public static int ParseInt(byte[] data, out int end) {
      return PdfLexer.ParseIntAt(data, 0, out end);
    }
    /// <summary>
    /// Parses the token as a double and casts it, so a fractional value is truncated toward zero.
    /// </summary>
    public static int ParseIntAt(byte[] data, int start, out int end) {
      return (int) PdfLexer.ParseNumberAt(data, start, out end);
    }
    public static double ParseDouble(byte[] data) {
      int end = 0;
      return PdfLexer.ParseDoubleAt(data, 0, out end);
    }
    public static double ParseDouble(byte[] data, out int end) {
      return PdfLexer.ParseDoubleAt(data, 0, out end);
    }
    /// <summary>
    /// The token runs from the first non-whitespace byte to the next whitespace or delimiter and is
    /// parsed with the invariant culture, so '.' is the decimal mark whatever the system locale. An
    /// empty or non-numeric token, for example one starting at '/', makes ThrowParseError throw
    /// FilterException with the original start.
    /// </summary>
    public static double ParseDoubleAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      while (end < data.Length && !PdfLexer.IsWhiteSpace(data[end]) && !PdfLexer.IsDelimiter(data[end]))
      ++end;
      byte[] token = new byte[end - begin];
      Array.Copy(data, begin, token, 0, token.Length);
      string text = Encoding.ASCII.GetString(token);
      double result = 0.0;
      try {
        result = double.Parse(text, CultureInfo.InvariantCulture);
      } catch {
        PdfLexer.ThrowParseError("Can not parse numerical value.", data, start);
      }
      return result;
    }
    public static double ParseRealValue(byte[] data) {
      int end = 0;
      return PdfLexer.ParseDoubleAt(data, 0, out end);
    }
    public static double ParseNumber(byte[] data, out int end) {
      return PdfLexer.ParseNumberAt(data, 0, out end);
    }
    /// <summary>
    /// Same scan and parse as ParseDoubleAt; ParseIntAt and the integer overloads go through this
    /// method.
    /// </summary>
    public static double ParseNumberAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      while (end < data.Length && !PdfLexer.IsWhiteSpace(data[end]) && !PdfLexer.IsDelimiter(data[end]))
      ++end;
      byte[] token = new byte[end - begin];
      Array.Copy(data, begin, token, 0, token.Length);
      string text = Encoding.ASCII.GetString(token);
      double result = 0.0;
      try {
        result = double.Parse(text, CultureInfo.InvariantCulture);
      } catch {
        PdfLexer.ThrowParseError("Can not parse numerical value.", data, start);
      }
      return result;
    }
    public static string ParseName(byte[] data) {
      int end = 0;
      return PdfLexer.ParseNameAt(data, 0, out end);
    }
    public static string ParseName(byte[] data, out int end) {
      return PdfLexer.ParseNameAt(data, 0, out end);
    }
    /// <summary>
    /// Returns the text of the token at start, not only of names: arrays, PostScript functions,
    /// references, object headers and dictionaries are read whole by their own readers and returned
    /// trimmed, while other tokens keep their leading '/'. Example: "/Type/Page" gives "/Type" with
    /// end on the second '/', and "5 0 R" gives "5 0 R".
    /// </summary>
    public static string ParseNameAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      PdfObjectKind kind = PdfLexer.GetTokenTypeAt(data, begin, 0);
      if (kind == PdfObjectKind.Array) {
        byte[] token = PdfLexer.ParseArrayAt(data, begin, out end);
        return Encoding.ASCII.GetString(token).Trim();
      }
      if (kind == PdfObjectKind.PostScriptFunction) {
        byte[] token = PdfLexer.ParsePostScriptAt(data, begin, out end);
        return Encoding.ASCII.GetString(token).Trim();
      }
      if (kind == PdfObjectKind.Reference) {
        byte[] token = PdfLexer.ParseReferenceAt(data, begin, out end);
        return Encoding.ASCII.GetString(token).Trim();
      }
      if (kind == PdfObjectKind.ObjectStart) {
        byte[] token = PdfLexer.ParseObjKeywordAt(data, begin, out end);
        return Encoding.ASCII.GetString(token).Trim();
      }
      if (kind == PdfObjectKind.Dictionary) {
        byte[] token = PdfLexer.ParseDictionaryAt(data, begin, out end);
        return Encoding.ASCII.GetString(token).Trim();
      }
      // At most one leading slash is taken, so the slash that starts this name is kept while the
      // next name's slash ends the scan.
      if (end < data.Length && data[end] == 47)
      ++end;
      while (end < data.Length && !PdfLexer.IsWhiteSpace(data[end]) && !PdfLexer.IsDelimiter(data[end]))
      ++end;
      // '%' is not a delimiter, so a number directly followed by a comment, as in "12%note", scans
      // above as one run; this pass cuts it back to "12".
      if (kind == PdfObjectKind.Number) {
        int index = begin;
        for (; index < end && data[index] != 37 && !PdfLexer.IsWhiteSpace(data[index]) && !PdfLexer.IsDelimiter(data[index]); ++index) {
        }
        end = index;
      }
      byte[] name = new byte[end - begin];
      Array.Copy(data, begin, name, 0, name.Length);
      return Encoding.ASCII.GetString(name);
    }
    public static byte[] ParseString(byte[] data) {
      int end = 0;
      return PdfLexer.ParseStringAt(data, 0, out end);
    }
    public static byte[] ParseString(byte[] data, out int end) {
      return PdfLexer.ParseStringAt(data, 0, out end);
    }
    /// <summary>
    /// Reads a hex string up to its '&gt;' or a literal string up to the ')' that balances its
    /// opening '(', and returns the bytes from PdfStringUtilities.ParseStringBytes with '#' placed
    /// in front. end is left just past the closing byte.
    /// </summary>
    public static byte[] ParseStringAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      if (end < data.Length && data[end] == 60) {
        // A hex string ends at the first '>'; the closing byte is taken in by the increment after
        // this branch.
        while (end < data.Length && data[end] != 62)
        ++end;
      } else {
        bool closed = false;
        int depth = 0;
        while (!closed && end < data.Length) {
          // A parenthesis counts only when preceded by an even number of backslashes: in "\\)" the
          // two backslashes escape each other, so the ')' closes, while "\)" is literal text.
          // Balanced parentheses inside the string keep it open.
          if (data[end] == 40) {
            int backslashes = 0;
            for (int index = end - 1; index >= 0 && data[index] == 92; --index)
            ++backslashes;
            if (backslashes % 2 == 0)
            ++depth;
          }
          if (data[end] == 41) {
            int backslashes = 0;
            for (int index = end - 1; index >= 0 && data[index] == 92; --index)
            ++backslashes;
            if (backslashes % 2 == 0)
            --depth;
            closed = depth == 0;
          }
          if (!closed)
          ++end;
        }
      }
      // Includes the closing byte; an unterminated string runs to the end of the data without an
      // error.
      if (end < data.Length)
      ++end;
      byte[] token = new byte[end - begin];
      Array.Copy(data, begin, token, 0, token.Length);
      byte[] decoded = global::PdfUtilities.PdfStringUtilities.ParseStringBytes(token);
      // The leading '#' lets GetTokenTypeAt recognise the result as a string, so a caller that
      // wants the bare bytes must skip the first one.
      byte[] result = new byte[decoded.Length + 1];
      result[0] = 35;
      Array.Copy(decoded, 0, result, 1, decoded.Length);
      return result;
    }
    public static byte[] ParseReference(byte[] data) {
      int end = 0;
      return PdfLexer.ParseReferenceAt(data, 0, out end);
    }
    public static byte[] ParseReference(byte[] data, out int end) {
      return PdfLexer.ParseReferenceAt(data, 0, out end);
    }
    /// <summary>
    /// Returns the bytes from the first non-whitespace byte through the first 'R' or 'r', for
    /// example "5 0 R" out of "5 0 R /Next"; nothing between them is checked. Throws
    /// FilterException when no such byte follows.
    /// </summary>
    public static byte[] ParseReferenceAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      while (end < data.Length && data[end] != 82) {
        if (data[end] == 114)
        break;
        ++end;
      }
      if (end >= data.Length)
      PdfLexer.ThrowParseError("Invalid object reference.", data, begin);
      ++end;
      byte[] token = new byte[end - begin];
      Array.Copy(data, begin, token, 0, token.Length);
      return token;
    }
    /// <summary>
    /// Returns one raw token: at most one leading delimiter, then the run of bytes up to whitespace
    /// or a delimiter. "/Name 1" gives "/Name", "[1 2]" gives "[1" and a lone ")" gives ")". At the
    /// end of the data it returns an empty array with end at the data end.
    /// </summary>
    public static byte[] ParseTokenAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      if (end < data.Length && PdfLexer.IsDelimiter(data[end]))
      ++end;
      while (end < data.Length && !PdfLexer.IsWhiteSpace(data[end]) && !PdfLexer.IsDelimiter(data[end]))
      ++end;
      byte[] token = new byte[end - begin];
      Array.Copy(data, begin, token, 0, token.Length);
      return token;
    }
    public static byte[] ParseObjKeyword(byte[] data) {
      int end = 0;
      return PdfLexer.ParseObjKeywordAt(data, 0, out end);
    }
    public static byte[] ParseObjKeyword(byte[] data, out int end) {
      return PdfLexer.ParseObjKeywordAt(data, 0, out end);
    }
    /// <summary>
    /// Returns everything from the first non-whitespace byte through the first "obj", for example
    /// "3 0 obj" out of "3 0 obj &lt;&lt;"; throws FilterException when no "obj" follows.
    /// </summary>
    public static byte[] ParseObjKeywordAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      while (end + 2 < data.Length && (data[end] != 111 || data[end + 1] != 98 || data[end + 2] != 106))
      ++end;
      if (end + 2 >= data.Length)
      PdfLexer.ThrowParseError("Invalid object definition.", data, begin);
      ++end;
      ++end;
      ++end;
      byte[] token = new byte[end - begin];
      Array.Copy(data, begin, token, 0, token.Length);
      return token;
    }
    public static byte[] ParseLine(byte[] data) {
      int end = 0;
      return PdfLexer.ParseLineAt(data, 0, out end);
    }
    public static byte[] ParseLine(byte[] data, out int end) {
      return PdfLexer.ParseLineAt(data, 0, out end);
    }
    /// <summary>
    /// Returns the rest of the line without its CR or LF, leaving end on that terminator or at the
    /// data end. Leading whitespace, line breaks included, is skipped first, so a call made at a
    /// line end reads the next non-blank line; callers use it to pass over '%' comments.
    /// </summary>
    public static byte[] ParseLineAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      while (end < data.Length && data[end] != 13 && data[end] != 10)
      ++end;
      byte[] line = new byte[end - begin];
      Array.Copy(data, begin, line, 0, line.Length);
      return line;
    }
    public static byte[] ParseObject(byte[] data) {
      int end = 0;
      return PdfLexer.ParseObjectAt(data, 0, out end);
    }
    public static byte[] ParseObject(byte[] data, out int end) {
      return PdfLexer.ParseObjectAt(data, 0, out end);
    }
    /// <summary>
    /// Reads one complete object at start: arrays, references, dictionaries and strings through
    /// their readers, anything else as a bare run with at most one leading '/'. "/Type/Page" gives
    /// "/Type" and "true]" gives "true". Returns null with end at the data end when only whitespace
    /// remains.
    /// </summary>
    public static byte[] ParseObjectAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      if (begin >= data.Length) {
        end = begin;
        return null;
      }
      end = begin;
      PdfObjectKind kind = PdfLexer.GetTokenTypeAt(data, begin, 0);
      if (kind == PdfObjectKind.Array)
      return PdfLexer.ParseArrayAt(data, begin, out end);
      if (kind == PdfObjectKind.Reference)
      return PdfLexer.ParseReferenceAt(data, begin, out end);
      if (kind == PdfObjectKind.Dictionary)
      return PdfLexer.ParseDictionaryAt(data, begin, out end);
      if (kind == PdfObjectKind.String)
      return PdfLexer.ParseStringAt(data, begin, out end);
      // begin is inside the data at this point, so reading data[end] is in range.
      if (data[end] == 47)
      ++end;
      while (end < data.Length && !PdfLexer.IsWhiteSpace(data[end]) && !PdfLexer.IsDelimiter(data[end]))
      ++end;
      byte[] token = new byte[end - begin];
      Array.Copy(data, begin, token, 0, token.Length);
      return token;
    }
    /// <summary>
    /// Reads the token at start as the kind the caller already classified. Unknown returns null and
    /// sets end one byte past start so a scanning loop cannot stall; a comment is read to its line
    /// end. Names, numbers, keywords and other kinds are a bare run with at most one leading '/'.
    /// </summary>
    public static byte[] ParseTypedToken(PdfObjectKind kind, byte[] data, int start, out int end) {
      if (kind == PdfObjectKind.Unknown) {
        end = start + 1;
        return null;
      }
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      byte[] token = null;
      switch (kind) {
        case PdfObjectKind.String:
        token = PdfLexer.ParseStringAt(data, begin, out end);
        break;
        case PdfObjectKind.Array:
        token = PdfLexer.ParseArrayAt(data, begin, out end);
        break;
        case PdfObjectKind.Dictionary:
        token = PdfLexer.ParseDictionaryAt(data, begin, out end);
        break;
        case PdfObjectKind.Reference:
        token = PdfLexer.ParseReferenceAt(data, begin, out end);
        break;
        case PdfObjectKind.Comment:
        token = PdfLexer.ParseLineAt(data, begin, out end);
        break;
        default:
        if (end < data.Length && data[end] == 47)
        ++end;
        while (end < data.Length && !PdfLexer.IsWhiteSpaceOrDelimiter(data[end]))
        ++end;
        // When the run is empty because the byte at begin is itself a delimiter, such as ']' or
        // '{', a one-byte token is returned so end still moves forward.
        if (end == begin)
        ++end;
        token = new byte[end - begin];
        Array.Copy(data, begin, token, 0, token.Length);
        break;
      }
      return token;
    }
    public static byte[] ParseArray(byte[] data) {
      int end = 0;
      return PdfLexer.ParseArrayAt(data, 0, out end);
    }
    public static byte[] ParseArray(byte[] data, out int end) {
      return PdfLexer.ParseArrayAt(data, 0, out end);
    }
    /// <summary>
    /// Returns the array text from '[' through its matching ']', brackets included. Nesting is
    /// counted only outside literal strings, so "[(a]b) 1]" closes at the final ']'. Throws
    /// FilterException when the data ends before the array closes.
    /// </summary>
    public static byte[] ParseArrayAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      int depth = 0;
      bool inString = false;
      while (end < data.Length) {
        if (data[end] == 91 && !inString)
        ++depth;
        if (data[end] == 93 && !inString) {
          --depth;
          if (depth == 0)
          break;
        }
        // A literal string opens at a '(' whose previous byte is not a backslash and closes at the
        // first ')' preceded by an even number of backslashes.
        if (data[end] == 40 && (end == 0 || data[end - 1] != 92) && !inString)
        inString = true;
        if (data[end] == 41 && inString) {
          int backslashes = 0;
          for (int index = end - 1; index >= 0 && data[index] == 92; --index)
          ++backslashes;
          inString = backslashes % 2 != 0;
        }
        ++end;
        // Leaving the loop with end equal to data.Length leads to the error below; the ']' break
        // instead leaves end on the bracket, which the increment after the loop includes.
        if (end == data.Length)
        break;
      }
      if (end >= data.Length)
      PdfLexer.ThrowParseError("Invalid array definition.", data, begin);
      ++end;
      byte[] token = new byte[end - begin];
      Array.Copy(data, begin, token, 0, token.Length);
      return token;
    }
    /// <summary>
    /// Same scan as ParseArrayAt with '{' and '}' as the nesting bytes, returning the function text
    /// with its braces and throwing FilterException when it is unterminated.
    /// </summary>
    public static byte[] ParsePostScriptAt(byte[] data, int start, out int end) {
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      int depth = 0;
      bool inString = false;
      while (end < data.Length) {
        if (data[end] == 123 && !inString)
        ++depth;
        if (data[end] == 125 && !inString) {
          --depth;
          if (depth == 0)
          break;
        }
        if (data[end] == 40 && (end == 0 || data[end - 1] != 92) && !inString)
        inString = true;
        if (data[end] == 41 && inString) {
          int backslashes = 0;
          for (int index = end - 1; index >= 0 && data[index] == 92; --index)
          ++backslashes;
          inString = backslashes % 2 != 0;
        }
        ++end;
        if (end == data.Length)
        break;
      }
      if (end >= data.Length)
      PdfLexer.ThrowParseError("Invalid PostScript function definition.", data, begin);
      ++end;
      byte[] token = new byte[end - begin];
      Array.Copy(data, begin, token, 0, token.Length);
      return token;
    }
    public static byte[] ParseDictionary(byte[] data) {
      int end = 0;
      return PdfLexer.ParseDictionaryAt(data, 0, out end);
    }
    public static byte[] ParseDictionary(byte[] data, out int end) {
      return PdfLexer.ParseDictionaryAt(data, 0, out end);
    }
    /// <summary>
    /// Returns the dictionary text from '&lt;&lt;' through its matching '&gt;&gt;'. The input is
    /// first copied into an array one zero byte longer, and the token is cut from that copy. Unlike
    /// ParseArrayAt, an unterminated dictionary returns null instead of throwing.
    /// </summary>
    public static byte[] ParseDictionaryAt(byte[] data, int start, out int end) {
      byte[] padded = new byte[data.Length + 1];
      Array.Copy(data, 0, padded, 0, data.Length);
      data = padded;
      int begin;
      for (begin = start; begin < data.Length && PdfLexer.IsWhiteSpace(data[begin]); ++begin) {
      }
      end = begin;
      int depth = 0;
      bool inString = false;
      bool inHex = false;
      bool closingPair = false;
      // Dictionary nesting is counted only outside literal strings, so a "<<" or ">>" inside
      // parentheses is ignored. A hex string is skipped to its own >.
      while (end < data.Length) {
        if (inHex) {
          // The closing '>' of a hex string is consumed here, so it is never read as the first
          // half of a '>>'.
          inHex = data[end] != 62;
          ++end;
          continue;
        }
        if (data[end] == 60 && end + 1 < data.Length && data[end + 1] == 60 && !inString) {
          ++depth;
          closingPair = true;
        } else if (data[end] == 60 && !inString)
        inHex = true;
        // When << opens or an inner >> closes, closingPair makes the loop step past its second
        // byte. Without this, the second < of << would open a hex string, and a run such as
        // ">>>" would count the middle > twice.
        if (data[end] == 62 && end + 1 < data.Length && data[end + 1] == 62 && !inString) {
          --depth;
          if (depth == 0)
          break;
          closingPair = true;
        }
        if (data[end] == 40 && (end == 0 || data[end - 1] != 92) && !inString)
        inString = true;
        if (data[end] == 41 && inString) {
          int backslashes = 0;
          for (int index = end - 1; index >= 0 && data[index] == 92; --index)
          ++backslashes;
          inString = backslashes % 2 != 0;
        }
        ++end;
        if (closingPair) {
          ++end;
          closingPair = false;
        }
        if (end >= data.Length)
        break;
      }
      if (end >= data.Length)
      return null;
      // The break leaves end on the first '>' of the closing pair, so adding 2 takes in both: for
      // "<< /A 1 >> x" the token is "<< /A 1 >>" and end points at the following space.
      end += 2;
      byte[] token = new byte[end - begin];
      Array.Copy(data, begin, token, 0, token.Length);
      return token;
    }
    /// <summary>
    /// Collects key/value pairs: after leading whitespace the next two bytes are skipped
    /// unexamined, then a name with no pending key becomes the key and the next value is stored
    /// under it. Keys keep their leading '/', so keyNames must hold the slash forms. Example: "XX/W
    /// 4/F/AHx" stores "4" under "/W" and, unless keyNames has "/AHx", "/AHx" under "/F". Null data
    /// gives an empty result.
    /// </summary>
    public static InlineImageParameters ParseInlineImageParameters(byte[] data, Hashtable keyNames) {
      InlineImageParameters parameters = new InlineImageParameters();
      int position = 0;
      int next = 0;
      string key = "";
      byte[] value = null;
      if (data == null)
      return parameters;
      while (position < data.Length && PdfLexer.IsWhiteSpace(data[position]))
      ++position;
      position += 2;
      for (PdfObjectKind kind = PdfLexer.GetTokenTypeAt(data, position, 0); kind != PdfObjectKind.EndOfData; kind = PdfLexer.GetTokenTypeAt(data, position, 0)) {
        if (kind == PdfObjectKind.Name && key == "") {
          key = PdfLexer.ParseNameAt(data, position, out next);
          position = next;
        } else {
          string text;
          switch (kind) {
            // null consumes the word and drops the pending key, so nothing is stored for it.
            case PdfObjectKind.Null:
            PdfLexer.ParseNameAt(data, position, out next);
            position = next;
            key = "";
            break;
            case PdfObjectKind.Name:
            text = PdfLexer.ParseNameAt(data, position, out next);
            // A name met while a key is pending replaces that key when keyNames contains it,
            // leaving the earlier key without a value; otherwise the name text becomes the value.
            if (keyNames != null && keyNames[text] != null) {
              key = text;
              position = next;
              continue;
            }
            value = Encoding.ASCII.GetBytes(text);
            position = next;
            break;
            case PdfObjectKind.Number:
            text = PdfLexer.ParseNameAt(data, position, out next);
            position = next;
            value = Encoding.ASCII.GetBytes(text);
            break;
            case PdfObjectKind.String:
            value = PdfLexer.ParseStringAt(data, position, out next);
            position = next;
            break;
            case PdfObjectKind.Boolean:
            text = PdfLexer.ParseNameAt(data, position, out next);
            position = next;
            value = Encoding.ASCII.GetBytes(text);
            break;
            case PdfObjectKind.Array:
            value = PdfLexer.ParseArrayAt(data, position, out next);
            position = next;
            break;
            case PdfObjectKind.Dictionary:
            // With a pending key the whole dictionary is the value; without one only '<<' is
            // skipped, and its entries are then read as further keys and values.
            if (key != "") {
              value = PdfLexer.ParseDictionaryAt(data, position, out next);
              position = next;
              break;
            }
            position += 2;
            break;
            case PdfObjectKind.Reference:
            value = PdfLexer.ParseReferenceAt(data, position, out next);
            position = next;
            break;
            // Tokens that cannot be values consume one raw token and clear the pending key.
            case PdfObjectKind.Unknown:
            case PdfObjectKind.ObjectStart:
            case PdfObjectKind.ObjectEnd:
            case PdfObjectKind.PostScriptFunction:
            PdfLexer.ParseTokenAt(data, position, out next);
            position = next;
            key = "";
            break;
            case PdfObjectKind.Comment:
            PdfLexer.ParseLineAt(data, position, out next);
            position = next;
            // A comment skips its line without touching the pending key, so a comment may sit
            // between a key and its value.
            continue;
          }
          // Only a value with a pending key is stored; strings keep the '#' prefix from
          // ParseStringAt, and numbers, names and booleans are stored as their ASCII text.
          if (key != "") {
            parameters[key] = value;
            key = "";
            value = null;
          }
        }
      }
      return parameters;
    }
    public static PdfObjectKind ParseOperator(byte[] data) {
      int end = 0;
      return PdfLexer.ParseOperator(data, out end);
    }
    public static PdfObjectKind ParseOperator(byte[] data, out int end) {
      return PdfLexer.ParseOperatorAt(data, 0, out end);
    }
    /// <summary>
    /// Skips an indirect object header "N G obj" and any comment lines after it, returning the kind
    /// of the first body token with end placed before it. Because GetTokenTypeAt looks ahead, "7 0
    /// obj" already reports ObjectStart at the "7", so the usual case takes the last branch, where
    /// ParseNameAt hands the header to ParseObjKeywordAt and end lands just past "obj". Input not
    /// starting with a number or header throws FilterException.
    /// </summary>
    public static PdfObjectKind ParseOperatorAt(byte[] data, int start, out int end) {
      int position = start;
      int next = start;
      PdfObjectKind kind = PdfLexer.GetTokenTypeAt(data, position, 0);
      if (kind != PdfObjectKind.Number && kind != PdfObjectKind.ObjectStart)
      PdfLexer.ThrowParseError("Unexpected token found on first position.", data, position);
      // Runs when the look-ahead from the first number found no header, as in "7 0 5 obj": leading
      // numbers are consumed until a position classifies as ObjectStart.
      if (kind == PdfObjectKind.Number) {
        PdfLexer.ParseNameAt(data, position, out next);
        position = next;
        kind = PdfLexer.GetTokenTypeAt(data, position, 0);
        if (kind != PdfObjectKind.Number && kind != PdfObjectKind.ObjectStart)
        PdfLexer.ThrowParseError("Unexpected token found on second position.", data, position);
        if (kind == PdfObjectKind.Number) {
          PdfLexer.ParseNameAt(data, position, out next);
          position = next;
          if (PdfLexer.GetTokenTypeAt(data, position, 0) != PdfObjectKind.ObjectStart)
          PdfLexer.ThrowParseError("Unexpected token found on third position.", data, position);
          PdfLexer.ParseNameAt(data, position, out end);
          for (kind = PdfLexer.GetTokenTypeAt(data, end, 0); kind == PdfObjectKind.Comment; kind = PdfLexer.GetTokenTypeAt(data, end, 0))
          PdfLexer.ParseLineAt(data, end, out end);
          return PdfLexer.GetTokenTypeAt(data, end, 0);
        }
        PdfLexer.ParseNameAt(data, position, out end);
        for (kind = PdfLexer.GetTokenTypeAt(data, end, 0); kind == PdfObjectKind.Comment; kind = PdfLexer.GetTokenTypeAt(data, end, 0))
        PdfLexer.ParseLineAt(data, end, out end);
        return kind;
      }
      PdfLexer.ParseNameAt(data, position, out end);
      for (kind = PdfLexer.GetTokenTypeAt(data, end, 0); kind == PdfObjectKind.Comment; kind = PdfLexer.GetTokenTypeAt(data, end, 0))
      PdfLexer.ParseLineAt(data, end, out end);
      return kind;
    }
    /// <summary>
    /// Returns the body of an indirect object: after leading comment lines, when the data starts
    /// with "N G obj" the header is passed over by ParseOperatorAt and the first body object is
    /// read by its reader, names, numbers, booleans and null as ASCII text. A body starting with
    /// any other kind gives null; input without a header comes back as the same array, comments
    /// included; null gives null.
    /// </summary>
    public static byte[] ParseOperandBytes(byte[] data) {
      if (data == null)
      return null;
      int position = 0;
      byte[] result = null;
      PdfObjectKind kind = PdfLexer.GetTokenType(data);
      while (kind == PdfObjectKind.Comment) {
        PdfLexer.ParseLineAt(data, position, out position);
        kind = PdfLexer.GetTokenTypeAt(data, position, 0);
      }
      if (PdfLexer.GetTokenTypeAt(data, position, 0) == PdfObjectKind.ObjectStart) {
        kind = PdfLexer.ParseOperatorAt(data, position, out position);
        if (kind == PdfObjectKind.Array)
        result = PdfLexer.ParseArrayAt(data, position, out position);
        if (kind == PdfObjectKind.Dictionary)
        result = PdfLexer.ParseDictionaryAt(data, position, out position);
        if (kind == PdfObjectKind.Reference)
        result = PdfLexer.ParseReferenceAt(data, position, out position);
        if (kind == PdfObjectKind.String)
        result = PdfLexer.ParseStringAt(data, position, out position);
        if (kind == PdfObjectKind.Boolean || kind == PdfObjectKind.Name || kind == PdfObjectKind.Null || kind == PdfObjectKind.Number) {
          string text = PdfLexer.ParseNameAt(data, position, out position);
          result = Encoding.ASCII.GetBytes(text);
        }
        return result;
      }
      return data;
    }
    /// <summary>
    /// Extracts stream data: the dictionary from the first '&lt;' is skipped, then the next word
    /// and the rest of its line, and the data starts after one CR, CRLF or LF. With length 0 the
    /// result is one space byte when the first "stream" comes before the first "endstream", else
    /// null. Null data or a missing part also gives null.
    /// </summary>
    public static byte[] ExtractStreamContent(byte[] data, int length) {
      byte[] content = null;
      if (data == null)
      return content;
      if (length == 0) {
        string text = Encoding.ASCII.GetString(data);
        if (text.IndexOf("stream") < text.IndexOf("endstream")) {
          content = new byte[1];
          content[0] = 32;
        }
        return content;
      }
      int position;
      for (position = 0; position < data.Length && data[position] != 60; ++position) {
      }
      if (position >= data.Length)
      return null;
      PdfLexer.ParseDictionaryAt(data, position, out position);
      while (position < data.Length && PdfLexer.IsWhiteSpace(data[position]))
      ++position;
      if (position >= data.Length)
      return null;
      while (position < data.Length && !PdfLexer.IsWhiteSpace(data[position]))
      ++position;
      if (position >= data.Length)
      return null;
      while (position < data.Length) {
        if (data[position] == 13 || data[position] == 10)
        break;
        ++position;
      }
      if (position >= data.Length)
      return null;
      if (data[position] == 13) {
        ++position;
        if (position < data.Length && data[position] == 10)
        ++position;
      } else if (data[position] == 10)
      ++position;
      int remaining = data.Length - position;
      // The given length is used only when it leaves some bytes after the data, but fewer than 24.
      // Example: 100 bytes from the data start with length 80 leaves 20, so 80 bytes are copied; a
      // length of 100 or more, or one leaving 24 or more, falls back to searching for "endstream".
      if (length < remaining && remaining - length < 24) {
        content = new byte[length];
        Array.Copy(data, position, content, 0, content.Length);
      } else {
        // Searches backward from the last possible position for the last "endstream"; data shorter
        // than nine bytes, no match, or a match at index 0 gives null.
        int marker = data.Length - 9;
        bool found = marker >= 0 && data[marker] == 101 && data[marker + 1] == 110 && data[marker + 2] == 100 && data[marker + 3] == 115 && data[marker + 4] == 116 && data[marker + 5] == 114 && data[marker + 6] == 101 && data[marker + 7] == 97 && data[marker + 8] == 109;
        while (!found && marker > 0) {
          --marker;
          found = data[marker] == 101 && data[marker + 1] == 110 && data[marker + 2] == 100 && data[marker + 3] == 115 && data[marker + 4] == 116 && data[marker + 5] == 114 && data[marker + 6] == 101 && data[marker + 7] == 97 && data[marker + 8] == 109;
        }
        if (marker > 0) {
          // The byte just before "endstream" is dropped, and a CR before it too when that byte is
          // LF, so "data\r\nendstream" yields "data". If this point lies before the data start the
          // result is null; exactly at it, an empty array.
          --marker;
          if (data[marker] == 10 && marker > 0 && data[marker - 1] == 13)
          --marker;
          if (marker >= position) {
            content = new byte[marker - position];
            Array.Copy(data, position, content, 0, content.Length);
          } else
          content = null;
        } else
        content = null;
      }
      return content;
    }
    /// <summary>
    /// Never returns: it throws FilterException whose message holds the text, the whole input as
    /// Base64 and the start index on separate lines, so statements after a call run only when the
    /// preceding check passed.
    /// </summary>
    public static void ThrowParseError(string message, byte[] data, int start) {
      string encoded = Convert.ToBase64String(data);
      throw new FilterException(string.Format("\r\n{0}\r\nData: {1}\r\nStart: {2}", message, encoded, start));
    }
  }
}
