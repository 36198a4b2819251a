/*
 * Static integer helpers driven by values from QueueHelper.SearchFile. They cover bit folding and
 * mask-table scans selected by a mode argument, and an in-place insertion over a slice of
 * PcitureHelper. They also cover range tests, shift-built masks, and value mappings for
 * XmlFileHelper and DatabaseHelper values. No method keeps state between calls. Several return
 * looked-up results rather than computed ones when inputs fall outside their handled cases.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace GARSALIX.Applications.PDFXplorer
{
  public class RegistryConverter
  {
    /// <summary>
    /// Only two mode values are handled; any other mode returns a looked-up fallback without
    /// touching the input.
    /// </summary>
    static internal int ExtractControl(long keywordsID, int windowAvailable)
    {
      if (windowAvailable == QueueHelper.SearchFile(1439538))
      {
        // Folds the value with shifted, masked copies of itself, then reduces the final masked sum
        // modulo a looked-up divisor.
        long b = keywordsID >> QueueHelper.SearchFile(1439542) & (uint)QueueHelper.SearchFile(1439546);
        b = keywordsID - b - (b >> QueueHelper.SearchFile(1439550) & (uint)QueueHelper.SearchFile(1439554));
        return (int)((b + (b >> QueueHelper.SearchFile(1439558)) & (long)(uint)QueueHelper.SearchFile(1439562)) % QueueHelper.SearchFile(1439566));
      }
      else if (windowAvailable == QueueHelper.SearchFile(1439570))
      {
        // The wide mode adds the narrow-mode result for the full value to the result for its upper
        // part, which is cast to uint so it is taken as a non-negative 32-bit value.
        return ExtractControl(keywordsID, QueueHelper.SearchFile(1439574)) + ExtractControl((uint)(keywordsID >> QueueHelper.SearchFile(1439578)), QueueHelper.SearchFile(1439582));
      }
      return QueueHelper.SearchFile(1439586);
    }

    /// <summary>
    /// As in ExtractControl, only two mode values are handled, and anything else yields a looked-up
    /// fallback.
    /// </summary>
    static internal int SearchFile(long keywordsID, int windowAvailable)
    {
      if (windowAvailable == QueueHelper.SearchFile(1439590))
      {
        // Each call builds its mask table and shift table afresh; both arrays are read at the same
        // index, so e needs an entry for every index used on b.
        uint[] b = new uint[QueueHelper.SearchFile(1439594)];
        QueueHelper.BuildFile(b, 1439598);
        int[] e = new int[QueueHelper.SearchFile(1439619)];
        QueueHelper.BuildFile(e, 1439623);
        int m = QueueHelper.SearchFile(1439644);
        // Steps the index by a looked-up amount; whenever the value shares bits with the current
        // mask, it is shifted right by that entry's amount and the amount is ORed into the result,
        // so later entries act on the already shifted value.
        for (int x = QueueHelper.SearchFile(1439648); (x < QueueHelper.SearchFile(1439664) ? 1 : 0) == QueueHelper.SearchFile(1439668); x -= QueueHelper.SearchFile(1439660)) if ((ulong)(keywordsID & (long)b[x]) > (ulong)(long)QueueHelper.SearchFile(1439652))
        {
          keywordsID >>= e[x] & QueueHelper.SearchFile(1439656);
          m |= e[x];
        }

        // The accumulated shifts plus a looked-up offset form the result; a value with no bits in
        // any mask returns only the starting value plus that offset.
        return m + QueueHelper.SearchFile(1439672);
      }
      else if (windowAvailable == QueueHelper.SearchFile(1439676))
      {
        // The wide mode repeats the same scan with ulong masks and its own pair of tables.
        ulong[] bl = new ulong[QueueHelper.SearchFile(1439680)];
        QueueHelper.BuildFile(bl, 1439684);
        int[] bm = new int[QueueHelper.SearchFile(1439733)];
        QueueHelper.BuildFile(bm, 1439737);
        int bn = QueueHelper.SearchFile(1439762);
        for (int bo = QueueHelper.SearchFile(1439766); (bo < QueueHelper.SearchFile(1439782) ? 1 : 0) == QueueHelper.SearchFile(1439786); bo -= QueueHelper.SearchFile(1439778)) if ((ulong)(keywordsID & (long)bl[bo]) > (ulong)(long)QueueHelper.SearchFile(1439770))
        {
          keywordsID >>= bm[bo] & QueueHelper.SearchFile(1439774);
          bn |= bm[bo];
        }
        return bn + QueueHelper.SearchFile(1439790);
      }

      return QueueHelper.SearchFile(1439794);
    }

    /// <summary>
    /// Orders the firstCategory elements starting at index windowAvailable in place: for each index
    /// a, b is stepped from a while the comparer ranks the element one step before b above the
    /// element at a, and the element at a is then inserted at b.
    /// </summary>
    static internal void RebuildToolbar(PcitureHelper[] keywordsID, int windowAvailable, int firstCategory, IComparer<PcitureHelper> lastHandler)
    {
      for (int a = QueueHelper.SearchFile(1439798); a < firstCategory; a += QueueHelper.SearchFile(1439822))
      {
        int b = a;
        // The b == 0 case yields a looked-up bool instead of reading the element before the slice
        // start.
        while (b == 0
          ? QueueHelper.SearchFile(1439814) != 0
          : lastHandler.Compare(keywordsID[windowAvailable + b - QueueHelper.SearchFile(1439806)], keywordsID[windowAvailable + a]) > QueueHelper.SearchFile(1439810))
        {
          b -= QueueHelper.SearchFile(1439802);
        }
        // When b never moved, the element is already in place and nothing is copied.
        if (a == b)
        {
          continue;
        }
        PcitureHelper x = keywordsID[windowAvailable + a];
        // Array.Copy handles overlapping source and destination as if through a temporary copy, so
        // the block of a − b elements shifts intact; for a = 3 and b = 1, the elements at offsets
        // 1 and 2 move up by the looked-up step and x is written at offset 1.
        Array.Copy(keywordsID, windowAvailable + b, keywordsID, windowAvailable + b + QueueHelper.SearchFile(1439818), a - b);
        keywordsID[windowAvailable + b] = x;
      }
    }

    /// <summary>
    /// Scans the array in steps, reading a lower bound at a and an upper bound a looked-up distance
    /// later; the first slot whose test passes ends the scan with one looked-up result, and an
    /// exhausted array gives another.
    /// </summary>
    static internal bool ToggleDialog(int keywordsID, int[] windowAvailable)
    {
      for (int a = QueueHelper.SearchFile(1439826); a < windowAvailable.Length; a += QueueHelper.SearchFile(1439846))
      {
        // A key below the lower bound yields a looked-up result; otherwise the outcome depends on
        // whether the key exceeds the upper bound.
        if (keywordsID < windowAvailable[a]
          ? QueueHelper.SearchFile(1439838) != 0
          : (keywordsID > windowAvailable[a + QueueHelper.SearchFile(1439830)] ? 1 : 0) == QueueHelper.SearchFile(1439834))
        {
          return QueueHelper.SearchFile(1439842) != 0;
        }
      }

      return QueueHelper.SearchFile(1439850) != 0;
    }

    /// <summary>
    /// A key below windowAvailable yields one looked-up answer; otherwise the answer hinges on
    /// whether the key exceeds firstCategory.
    /// </summary>
    static internal bool ToggleDialog(int keywordsID, int windowAvailable, int firstCategory)
    {
      return keywordsID < windowAvailable
        ? QueueHelper.SearchFile(1439858) != 0
        : (keywordsID > firstCategory ? 1 : 0) == QueueHelper.SearchFile(1439854);
    }

    /// <summary>
    /// Checks the inclusive range windowAvailable to firstCategory first; only keys outside it fall
    /// through to the lower and upper bound tests of the three-argument form.
    /// </summary>
    static internal bool ToggleDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
    {
      return keywordsID >= windowAvailable && keywordsID <= firstCategory
        ? QueueHelper.SearchFile(1439870) != 0
        : keywordsID < lastHandler
          ? QueueHelper.SearchFile(1439866) != 0
          : (keywordsID > previousLock ? 1 : 0) == QueueHelper.SearchFile(1439862);
    }

    /// <summary>
    /// Same pattern with two inclusive ranges tested first, so a key in either range gets the same
    /// result before the outer bounds are checked.
    /// </summary>
    static internal bool ToggleDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock, int uriSet, int urlCollection)
    {
      return (keywordsID >= windowAvailable && keywordsID <= firstCategory || keywordsID >= lastHandler && keywordsID <= previousLock)
        ? QueueHelper.SearchFile(1439882) != 0
        : keywordsID < uriSet
          ? QueueHelper.SearchFile(1439878) != 0
          : (keywordsID > urlCollection ? 1 : 0) == QueueHelper.SearchFile(1439874);
    }

    /// <summary>
    /// Extends the pattern to three inclusive ranges; with ranges 10–20, 30–40 and 50–60, keys 15,
    /// 35 and 55 all take the first branch, while 25 goes on to the outer bounds.
    /// </summary>
    static internal bool ToggleDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock, int uriSet, int urlCollection, int urlLength, int firstPropStore)
    {
      return (keywordsID >= windowAvailable && keywordsID <= firstCategory || keywordsID >= lastHandler && keywordsID <= previousLock || keywordsID >= uriSet && keywordsID <= urlCollection)
        ? QueueHelper.SearchFile(1439894) != 0
        : keywordsID < urlLength
          ? QueueHelper.SearchFile(1439890) != 0
          : (keywordsID > firstPropStore ? 1 : 0) == QueueHelper.SearchFile(1439886);
    }

    /// <summary>
    /// Keys below the bound produce a looked-up base shifted left by the key's masked low bits; C#
    /// also reduces an int shift count to its low five bits, so counts wrap past 31.
    /// </summary>
    static internal int ToggleAssistant(int keywordsID)
    {
      return keywordsID < QueueHelper.SearchFile(1439898) ? QueueHelper.SearchFile(1439906) << (keywordsID & QueueHelper.SearchFile(1439910)) : QueueHelper.SearchFile(1439902);
    }

    static internal int BuildFile(int keywordsID)
    {
      int a = QueueHelper.SearchFile(1439914);
      // The int shift result is sign-extended to long before the AND with the mask taken as
      // unsigned, and the sum is cast back to int.
      return a + (int)(QueueHelper.SearchFile(1439918) << (keywordsID & QueueHelper.SearchFile(1439922)) & (long)(uint)QueueHelper.SearchFile(1439926));
    }

    static internal int DeleteDomain(int keywordsID, int windowAvailable)
    {
      int a = QueueHelper.SearchFile(1439930);
      // Subtracts BuildFile of keywordsID from BuildFile of the offset windowAvailable and adds a
      // looked-up base.
      return a + BuildFile(windowAvailable + QueueHelper.SearchFile(1439934)) - BuildFile(keywordsID);
    }

    /// <summary>
    /// Mirrors ToggleAssistant with its own bound, base, mask and fallback.
    /// </summary>
    static internal int DeployEditor(int keywordsID)
    {
      return keywordsID < QueueHelper.SearchFile(1439938) ? QueueHelper.SearchFile(1439946) << (keywordsID & QueueHelper.SearchFile(1439950)) : QueueHelper.SearchFile(1439942);
    }

    static internal long LoadOutline(int keywordsID)
    {
      long a = QueueHelper.SearchFile(1439954);
      // The base is widened to long before shifting, so the shift count uses the low six bits
      // instead of five.
      return a + ((long)QueueHelper.SearchFile(1439958) << (keywordsID & QueueHelper.SearchFile(1439962)) & QueueHelper.SearchFile(1439966));
    }

    static internal bool ToggleBitmap(int keywordsID)
    {
      // A single-range test on fixed looked-up bounds, done through the three-argument
      // ToggleDialog.
      return ToggleDialog(keywordsID, QueueHelper.SearchFile(1439970), QueueHelper.SearchFile(1439974));
    }

    static internal bool IncreaseXmlFile(XmlFileHelper keywordsID)
    {
      // A match on the first looked-up value gives a fixed looked-up bool; otherwise the result is
      // whether the value equals a second looked-up value.
      return (int)keywordsID == QueueHelper.SearchFile(1439978)
        ? QueueHelper.SearchFile(1439986) != 0
        : (int)keywordsID == QueueHelper.SearchFile(1439982);
    }

    /// <summary>
    /// Same two-step equality test as IncreaseXmlFile, with its own looked-up values.
    /// </summary>
    static internal bool OpenNetwork(XmlFileHelper keywordsID)
    {
      return (int)keywordsID == QueueHelper.SearchFile(1439990)
        ? QueueHelper.SearchFile(1439998) != 0
        : (int)keywordsID == QueueHelper.SearchFile(1439994);
    }

    static internal XmlFileHelper ListActivity(XmlFileHelper keywordsID)
    {
      // Four consecutive values from a looked-up base are mapped to looked-up replacements; every
      // other value, including ones below the base, is returned unchanged.
      switch ((int)keywordsID - QueueHelper.SearchFile(1440002))
      {
        case 0:
          return (XmlFileHelper)QueueHelper.SearchFile(1440006);
        case 1:
          return (XmlFileHelper)QueueHelper.SearchFile(1440010);
        case 2:
          return (XmlFileHelper)QueueHelper.SearchFile(1440014);
        case 3:
          return (XmlFileHelper)QueueHelper.SearchFile(1440018);
      }
      return keywordsID;
    }

    /// <summary>
    /// Narrows the value through nested less-or-equal tests to a small range, then checks it
    /// against a few looked-up values; every path ends in one of three looked-up results, and the
    /// last of them is the shared default.
    /// </summary>
    static internal XmlFileHelper AttachView(DatabaseHelper keywordsID)
    {
      int a = (int)keywordsID;
      if (a <= QueueHelper.SearchFile(1440022))
      {
        if (a <= QueueHelper.SearchFile(1440026))
        {
          if (a <= QueueHelper.SearchFile(1440030))
          {
            if (a <= QueueHelper.SearchFile(1440034))
            {
              return a == QueueHelper.SearchFile(1440038) || a == QueueHelper.SearchFile(1440042)
                ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
                : (XmlFileHelper)QueueHelper.SearchFile(1440242);
            }

            return a == QueueHelper.SearchFile(1440046) || a == QueueHelper.SearchFile(1440050)
              ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
              : (XmlFileHelper)QueueHelper.SearchFile(1440242);
          }

          if (a <= QueueHelper.SearchFile(1440054))
          {
            return a == QueueHelper.SearchFile(1440058) || a == QueueHelper.SearchFile(1440062)
              ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
              : (XmlFileHelper)QueueHelper.SearchFile(1440242);
          }

          return a == QueueHelper.SearchFile(1440066) || a == QueueHelper.SearchFile(1440070) || a == QueueHelper.SearchFile(1440074)
            ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
            : (XmlFileHelper)QueueHelper.SearchFile(1440242);
        }

        if (a <= QueueHelper.SearchFile(1440078))
        {
          if (a <= QueueHelper.SearchFile(1440082))
          {
            // This branch returns the second of the three results on a match, as do the two
            // single-value checks further down, instead of the usual match result.
            return a == QueueHelper.SearchFile(1440086) || a == QueueHelper.SearchFile(1440090)
              ? (XmlFileHelper)QueueHelper.SearchFile(1440238)
              : (XmlFileHelper)QueueHelper.SearchFile(1440242);
          }

          return a == QueueHelper.SearchFile(1440094) || a == QueueHelper.SearchFile(1440098) || a == QueueHelper.SearchFile(1440102)
            ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
            : (XmlFileHelper)QueueHelper.SearchFile(1440242);
        }

        if (a <= QueueHelper.SearchFile(1440106))
        {
          return a == QueueHelper.SearchFile(1440110) || a == QueueHelper.SearchFile(1440114)
            ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
            : (XmlFileHelper)QueueHelper.SearchFile(1440242);
        }

        return a == QueueHelper.SearchFile(1440118) || a == QueueHelper.SearchFile(1440122) || a == QueueHelper.SearchFile(1440126)
          ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
          : (XmlFileHelper)QueueHelper.SearchFile(1440242);
      }

      if (a <= QueueHelper.SearchFile(1440130))
      {
        if (a <= QueueHelper.SearchFile(1440134))
        {
          if (a <= QueueHelper.SearchFile(1440138))
          {
            return a == QueueHelper.SearchFile(1440142) || a == QueueHelper.SearchFile(1440146)
              ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
              : (XmlFileHelper)QueueHelper.SearchFile(1440242);
          }

          return a == QueueHelper.SearchFile(1440150) || a == QueueHelper.SearchFile(1440154)
            ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
            : (XmlFileHelper)QueueHelper.SearchFile(1440242);
        }

        if (a <= QueueHelper.SearchFile(1440158))
        {
          return a == QueueHelper.SearchFile(1440162) || a == QueueHelper.SearchFile(1440166)
            ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
            : (XmlFileHelper)QueueHelper.SearchFile(1440242);
        }

        return a == QueueHelper.SearchFile(1440170) || a == QueueHelper.SearchFile(1440174) || a == QueueHelper.SearchFile(1440178)
          ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
          : (XmlFileHelper)QueueHelper.SearchFile(1440242);
      }

      if (a <= QueueHelper.SearchFile(1440182))
      {
        if (a <= QueueHelper.SearchFile(1440186))
        {
          // Here single values are tested one by one because each maps to a different result.
          if (a == QueueHelper.SearchFile(1440190))
          {
            return (XmlFileHelper)QueueHelper.SearchFile(1440234);
          }

          if (a == QueueHelper.SearchFile(1440194))
          {
            return (XmlFileHelper)QueueHelper.SearchFile(1440238);
          }

          return (XmlFileHelper)QueueHelper.SearchFile(1440242);
        }

        return a == QueueHelper.SearchFile(1440198) || a == QueueHelper.SearchFile(1440202) || a == QueueHelper.SearchFile(1440206)
          ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
          : (XmlFileHelper)QueueHelper.SearchFile(1440242);
      }

      if (a <= QueueHelper.SearchFile(1440210))
      {
        return a == QueueHelper.SearchFile(1440214) || a == QueueHelper.SearchFile(1440218)
          ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
          : (XmlFileHelper)QueueHelper.SearchFile(1440242);
      }

      if (a == QueueHelper.SearchFile(1440222))
      {
        return (XmlFileHelper)QueueHelper.SearchFile(1440238);
      }

      return a == QueueHelper.SearchFile(1440226) || a == QueueHelper.SearchFile(1440230)
        ? (XmlFileHelper)QueueHelper.SearchFile(1440234)
        : (XmlFileHelper)QueueHelper.SearchFile(1440242);
    }

    static internal int ExitProject(int keywordsID)
    {
      // The key is split by shifting right by a looked-up amount, and the high part selects one of
      // four branches; low records which side of a looked-up split that part falls on, and each
      // branch also checks it.
      int a = keywordsID >> QueueHelper.SearchFile(1440246);
      bool low = a <= QueueHelper.SearchFile(1440250);

      if (low && a == QueueHelper.SearchFile(1440254))
      {
        int e = keywordsID;
        if (e <= QueueHelper.SearchFile(1440270))
        {
          if (e == QueueHelper.SearchFile(1440274))
          {
            return QueueHelper.SearchFile(1440290);
          }

          if (e == QueueHelper.SearchFile(1440278))
          {
            return QueueHelper.SearchFile(1440294);
          }
        }
        else
        {
          if (e == QueueHelper.SearchFile(1440282))
          {
            return QueueHelper.SearchFile(1440298);
          }

          if (e == QueueHelper.SearchFile(1440286))
          {
            return QueueHelper.SearchFile(1440302);
          }
        }
      }
      else if (low && a == QueueHelper.SearchFile(1440258))
      {
        // Offsets not listed, such as 2 to 6, 17 and 18, fall out of the switch and reach the
        // final return of the key unchanged.
        switch (keywordsID - QueueHelper.SearchFile(1440306))
        {
          case 0:
            return QueueHelper.SearchFile(1440310);
          case 1:
            return QueueHelper.SearchFile(1440314);
          case 7:
            return QueueHelper.SearchFile(1440318);
          case 8:
            return QueueHelper.SearchFile(1440322);
          case 9:
            return QueueHelper.SearchFile(1440326);
          case 10:
            return QueueHelper.SearchFile(1440330);
          case 11:
            return QueueHelper.SearchFile(1440334);
          case 12:
            return QueueHelper.SearchFile(1440338);
          case 13:
            return QueueHelper.SearchFile(1440342);
          case 14:
            return QueueHelper.SearchFile(1440346);
          case 15:
            return QueueHelper.SearchFile(1440350);
          case 16:
            return QueueHelper.SearchFile(1440354);
          case 19:
            return QueueHelper.SearchFile(1440358);
          case 20:
            return QueueHelper.SearchFile(1440362);
          case 21:
            return QueueHelper.SearchFile(1440366);
          case 22:
            return QueueHelper.SearchFile(1440370);
        }
      }
      else if (!low && a == QueueHelper.SearchFile(1440262))
      {
        if (keywordsID == QueueHelper.SearchFile(1440374))
        {
          return QueueHelper.SearchFile(1440378);
        }
      }
      else if (!low && a == QueueHelper.SearchFile(1440266))
      {
        int bn = keywordsID;
        if (bn <= QueueHelper.SearchFile(1440382))
        {
          if (bn <= QueueHelper.SearchFile(1440386))
          {
            if (bn == QueueHelper.SearchFile(1440390))
            {
              return QueueHelper.SearchFile(1440426);
            }

            // Only offsets 0, 1 and 4 from a looked-up base are mapped here.
            switch (bn - QueueHelper.SearchFile(1440394))
            {
              case 0:
                return QueueHelper.SearchFile(1440430);
              case 1:
                return QueueHelper.SearchFile(1440434);
              case 4:
                return QueueHelper.SearchFile(1440438);
            }
          }
          else
          {
            if (bn == QueueHelper.SearchFile(1440398))
            {
              return QueueHelper.SearchFile(1440442);
            }

            if (bn == QueueHelper.SearchFile(1440402))
            {
              return QueueHelper.SearchFile(1440446);
            }
          }
        }
        else if (bn <= QueueHelper.SearchFile(1440406))
        {
          if (bn == QueueHelper.SearchFile(1440410))
          {
            return QueueHelper.SearchFile(1440450);
          }

          switch (bn - QueueHelper.SearchFile(1440414))
          {
            case 0:
              return QueueHelper.SearchFile(1440454);
            case 2:
              return QueueHelper.SearchFile(1440458);
            case 4:
              return QueueHelper.SearchFile(1440462);
          }
        }
        else
        {
          if (bn == QueueHelper.SearchFile(1440418))
          {
            return QueueHelper.SearchFile(1440466);
          }

          if (bn == QueueHelper.SearchFile(1440422))
          {
            return QueueHelper.SearchFile(1440470);
          }
        }
      }

      // Any key not matched by a branch is returned as it was.
      return keywordsID;
    }
  }
}
