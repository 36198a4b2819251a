/*
 * Holds a table that maps input codes to output values and answers lookups against it.
 * CheckBookmark cuts one code out of a byte buffer using the code ranges in sublistMain, each
 * tagged with a byte count. ResolvePane and OpenOutline binary-search the mapping entries in
 * sublistIndexed; some entry kinds point into the shared ushort pool in sublistContent. Tables are
 * built three ways: FormatTextFile parses a token stream, JoinStub builds a one-range table, and
 * BatchBuildToolbar picks a factory that loads stored rows. The first two finish with ExitProject,
 * which sorts and merges entries so the searches work. A lookup that finds no entry falls through
 * to sublistSecondary when it is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
  /// <summary>
  /// Each instance owns its three lists, and the getters return those live lists rather than
  /// copies. Anything added through LoadOutline, ToggleBitmap or IncreaseXmlFile therefore changes
  /// this instance's lookups at once, and the binary searches assume the mapping entries are still
  /// in order after any such change.
  /// </summary>
  internal class ProcessList
  {
    /// <summary>
    /// Set through BuildFile. JoinStub joins two strings for it and each factory assigns a fixed
    /// string. No method in this class reads it back, so it only labels the table for outside
    /// callers.
    /// </summary>
    private string filename;
    /// <summary>
    /// Fallback table, exposed as DeleteDomain. ResolvePane and OpenOutline recurse into it when
    /// their own search misses, so chains of any length work. The chain must not loop back on
    /// itself, or a missing code would recurse without end.
    /// </summary>
    private ProcessList sublistSecondary;
    /// <summary>
    /// Exposed as DeployEditor. JoinStub copies its hasUncompressed argument here, and
    /// FormatTextFile and the factories set it from a constant. None of the lookup methods in this
    /// class read it.
    /// </summary>
    private bool requiresPassword;
    /// <summary>
    /// Code ranges read by CheckBookmark, in list order. Each RegistrySet supplies a byte count
    /// (RebuildToolbar) and the bounds tested against the accumulated code (ToggleDialog and
    /// ToggleAssistant).
    /// </summary>
    private List<RegistrySet> sublistMain;
    /// <summary>
    /// Mapping entries searched by ResolvePane and OpenOutline. The halving search there only works
    /// if entries rise by ToggleDialog and do not overlap. ExitProject establishes that order for
    /// parsed tables; factory rows must already be stored in it.
    /// </summary>
    private List<AspectAttribute> sublistIndexed;
    /// <summary>
    /// Shared pool of values. Entries of certain kinds hold an index into it in DeployEditor. That
    /// index leads either to a single value (ResolvePane, OpenOutline) or to a count followed by
    /// that many values (OpenOutline).
    /// </summary>
    private List<ushort> sublistContent;

    // Instance constructor
    internal ProcessList()
    {
      this.sublistMain = new List<RegistrySet>();
      this.sublistIndexed = new List<AspectAttribute>();
      this.sublistContent = new List<ushort>();
    }

    internal string BuildFile
    {
      set => this.filename = value;
      get => this.filename;
    }

    /// <summary>
    /// Assigning another table here makes it the target of every lookup this table cannot answer.
    /// DisableAddin uses this to chain a freshly built CopyProcess table behind its own.
    /// </summary>
    internal ProcessList DeleteDomain
    {
      set => this.sublistSecondary = value;
      get => this.sublistSecondary;
    }

    internal bool DeployEditor
    {
      set => this.requiresPassword = value;
      get => this.requiresPassword;
    }

    /// <summary>
    /// Because this property has no setter, the collection initializer in JoinStub adds to this
    /// existing list rather than replacing it.
    /// </summary>
    internal List<RegistrySet> LoadOutline => this.sublistMain;

    internal List<AspectAttribute> ToggleBitmap => this.sublistIndexed;

    /// <summary>
    /// The factories fill the pool in one AddRange call after their rows are loaded. The pool
    /// indices stored in their rows assume it starts empty.
    /// </summary>
    internal List<ushort> IncreaseXmlFile => this.sublistContent;

    /// <summary>
    /// Offers one value to the pool. When the count check passes, the value is appended and the
    /// second constant decides the result; otherwise the pool is left unchanged and the first
    /// constant decides it. ExitProject uses the result to choose between merging into the previous
    /// entry and keeping the current one separate.
    /// </summary>
    private bool ValidateSequence(ushort executionImageFile)
    {
      // The check compares the pool's current size with a fixed limit, so the pool cannot grow
      // past that bound through this method.
      if ((this.sublistContent.Count < QueueHelper.SearchFile(1889866) ? 1 : 0) == QueueHelper.SearchFile(1889870))
        return QueueHelper.SearchFile(1889874) != 0;
      // Appended at the end of the pool, so the value's index is the pool count before the call.
      // ExitProject computes pool-backed indices from the count after appending.
      this.sublistContent.Add(executionImageFile);
      return QueueHelper.SearchFile(1889878) != 0;
    }

    /// <summary>
    /// Records the span from startIndex to endIndex as mapping entries of kind uriId whose values
    /// begin at nameMapping. A short span becomes one entry. A longer one is split in two
    /// recursively, and the value for the second piece is moved on by a fixed step. Entries are
    /// appended unsorted, so ExitProject must run before any lookup.
    /// </summary>
    internal void ListActivity(ushort startIndex, ushort endIndex, ActionList uriId, ushort nameMapping)
    {
      // An inverted span adds nothing. For example, startIndex 10 with endIndex 5 returns at once.
      // This check also ends the recursion if a split leaves the second piece empty.
      if ((int)startIndex > (int)endIndex)
        return;
      // The difference is taken in int after widening, so it cannot wrap here even when endIndex
      // is near 65535.
      if ((int)endIndex - (int)startIndex <= QueueHelper.SearchFile(1889882))
      {
        // A single entry stores its start and its length (end minus start) rather than its end.
        // For example, 32 to 40 is stored as start 32 with length 8.
        AspectAttribute aspectAttribute = new AspectAttribute();
        aspectAttribute.ToggleDialog = startIndex;
        aspectAttribute.ToggleAssistant = (ushort)((uint)endIndex - (uint)startIndex);
        aspectAttribute.DeleteDomain = uriId;
        aspectAttribute.DeployEditor = nameMapping;
        this.sublistIndexed.Add(aspectAttribute);
      }
      else
      {
        // The first piece keeps the original starting value. The sums are cast back to ushort, so
        // a start close to 65535 plus the step would wrap around to a small number.
        this.ListActivity(startIndex, (ushort)(startIndex + QueueHelper.SearchFile(1889886)), uriId, nameMapping);
        // The second piece begins a fixed step after startIndex, and its value is advanced by a
        // separately fixed step.
        this.ListActivity((ushort)(startIndex + QueueHelper.SearchFile(1889890)), endIndex, uriId, (ushort)(nameMapping + QueueHelper.SearchFile(1889894)));
      }
    }

    /// <summary>
    /// Adds one span whose kind depends only on whether it covers more than one code, with uriId as
    /// the starting value. JoinStub uses this for its single range.
    /// </summary>
    internal void AttachView(ushort startIndex, ushort bits16or32, ushort uriId)
    {
      // Equal bounds give a zero difference and take the second constant. For example, 5 and 5
      // pick the second kind, while 5 and 9 pick the first.
      int category = bits16or32 - startIndex != 0 ? QueueHelper.SearchFile(1889898) : QueueHelper.SearchFile(1889902);
      this.ListActivity(startIndex, bits16or32, (ActionList) category, uriId);
    }

    /// <summary>
    /// Sorts the mapping entries and compacts them in place. Each entry is either merged into the
    /// last kept entry or copied forward to become the new last kept entry, and the unused tail is
    /// cut off at the end. ResolvePane and OpenOutline rely on the order this produces, and the
    /// merge paths may append values to the pool through ValidateSequence.
    /// </summary>
    internal void ExitProject()
    {
      // A list too short for the count test is left untouched, which covers the empty list and
      // avoids reading element zero of it.
      if ((this.sublistIndexed.Count > QueueHelper.SearchFile(1889906) ? 1 : 0) == QueueHelper.SearchFile(1889910))
        return;
      // The sort uses the comparison in AspectAttribute.LoadOutline, so neighbouring entries can
      // be tested for adjacency in a single pass.
      this.sublistIndexed.Sort(new Comparison<AspectAttribute>(AspectAttribute.LoadOutline));
      // index1 marks the last kept entry (the write position) and index2 the entry being read.
      // Because index1 never passes index2, copying forward overwrites only slots that have
      // already been read.
      int index1 = QueueHelper.SearchFile(1889914);
      int index2 = QueueHelper.SearchFile(1889918);
      while (index2 < this.sublistIndexed.Count)
      {
        // previous is reread from index1 on every pass, so it always reflects the latest merge or
        // write.
        AspectAttribute previous = this.sublistIndexed[index1];
        AspectAttribute current = this.sublistIndexed[index2];
        // An entry of this kind is kept as its own entry without comparing it with the previous
        // one. The next branch merges only when current starts a fixed step after the previous
        // entry ends; every other entry falls to the last branch and is kept separately.
        if ((int) current.DeleteDomain == QueueHelper.SearchFile(1889922))
          this.sublistIndexed[index1 += QueueHelper.SearchFile(1889926)] = current;
        else if (previous.BuildFile + QueueHelper.SearchFile(1889930) == current.ToggleDialog)
        {
          // Checks whether current's value continues where the previous entry's values left off.
          // It takes the previous entry's value plus its length plus a fixed step and compares the
          // result with current's value.
          if (previous.BuildFile - previous.ToggleDialog + previous.DeployEditor + QueueHelper.SearchFile(1889934) == current.DeployEditor)
          {
            bool flag;
            // For the previous entry's kind 0 and one other kind, merging also depends on the
            // combined length from the previous start to current's end staying inside a fixed
            // bound. Any other kind takes its decision from a constant.
            if ((int) previous.DeleteDomain == 0 || (int) previous.DeleteDomain == QueueHelper.SearchFile(1889938))
              flag = (current.BuildFile - previous.ToggleDialog > QueueHelper.SearchFile(1889942) ? 1 : 0) == QueueHelper.SearchFile(1889946);
            else
              flag = QueueHelper.SearchFile(1889950) != 0;
            if (flag)
            {
              // A merge rewrites the previous entry's kind and stretches its length to reach
              // current's end. For example, previous starting at 32 and current ending at 47 give
              // a length of 15, and current itself is dropped.
              previous.DeleteDomain = (ActionList) QueueHelper.SearchFile(1889954);
              previous.ToggleAssistant = (ushort) (current.BuildFile - previous.ToggleDialog);
            }
            else
            {
              // This is reached when the values are continuous but the length test refused the
              // plain merge. A narrower case for one particular pairing of kinds is tried here.
              bool bit16;
              // This case applies only when the previous entry has one particular kind and current
              // has kind 0, and it uses its own bound on the combined length.
              if ((int) previous.DeleteDomain == QueueHelper.SearchFile(1889958) && (int) current.DeleteDomain == 0)
                bit16 = (current.BuildFile - previous.ToggleDialog > QueueHelper.SearchFile(1889962) ? 1 : 0) == QueueHelper.SearchFile(1889966);
              else
                bit16 = QueueHelper.SearchFile(1889970) != 0;
              if (bit16)
              {
                // The previous entry is extended only if the pool accepts current's value.
                // Otherwise current is stored as the next kept entry.
                if (this.ValidateSequence(current.DeployEditor))
                  previous.ToggleAssistant = (ushort) (current.BuildFile - previous.ToggleDialog);
                else
                  this.sublistIndexed[index1 += QueueHelper.SearchFile(1889974)] = current;
              }
              else if ((int) previous.DeleteDomain != QueueHelper.SearchFile(1889978) ? QueueHelper.SearchFile(1889986) != 0 : (int) current.DeleteDomain == QueueHelper.SearchFile(1889982))
              {
                // Both arms of this test store current as its own entry; the condition only
                // decides which arm runs.
                this.sublistIndexed[index1 += QueueHelper.SearchFile(1889990)] = current;
              }
              else
              {
                this.sublistIndexed[index1 += QueueHelper.SearchFile(1889994)] = current;
              }
            }
          }
          else if ((int) previous.DeleteDomain != 0 ? QueueHelper.SearchFile(1890002) != 0 : (int) current.DeleteDomain == QueueHelper.SearchFile(1889998))
          {
            // Reached when the values are not continuous but the kinds allow combining. Both the
            // previous value and current's value are offered to the pool. The compound |=
            // evaluates its right-hand call even when the first call already returned true, so
            // both values are always offered.
            bool added = this.ValidateSequence(previous.DeployEditor);
            added |= this.ValidateSequence(current.DeployEditor);
            // The combined result is tested against a constant. On the accepted path, the previous
            // entry is turned into one backed by values in the pool.
            if ((added ? 1 : 0) == QueueHelper.SearchFile(1890006))
            {
              // The new kind marks the previous entry as pool-backed, and its length is stretched
              // to current's end.
              previous.DeleteDomain = (ActionList) QueueHelper.SearchFile(1890010);
              previous.ToggleAssistant = (ushort) (current.BuildFile - previous.ToggleDialog);
              // The previous entry's value becomes an index counted back from the pool's new end,
              // so it points at the values just appended. The subtraction runs on the size after
              // both appends.
              previous.DeployEditor = (ushort) (this.sublistContent.Count - QueueHelper.SearchFile(1890014));
            }
            else
              this.sublistIndexed[index1 += QueueHelper.SearchFile(1890018)] = current;
          }
          else
          {
            // Reached when the values are not continuous and the kinds do not allow combining. As
            // before, extending is considered only for one pairing of kinds within a length bound.
            bool extend;
            if ((int) previous.DeleteDomain == QueueHelper.SearchFile(1890022) && (int) current.DeleteDomain == 0)
              extend = (current.BuildFile - previous.ToggleDialog > QueueHelper.SearchFile(1890026) ? 1 : 0) == QueueHelper.SearchFile(1890030);
            else
              extend = QueueHelper.SearchFile(1890034) != 0;
            if (extend)
            {
              // Extension requires the pool to accept current's value, judged against a constant.
              // Otherwise current is kept separately.
              if ((this.ValidateSequence(current.DeployEditor) ? 1 : 0) == QueueHelper.SearchFile(1890038))
                previous.ToggleAssistant = (ushort) (current.BuildFile - previous.ToggleDialog);
              else
                this.sublistIndexed[index1 += QueueHelper.SearchFile(1890042)] = current;
            }
            else
              this.sublistIndexed[index1 += QueueHelper.SearchFile(1890046)] = current;
          }
        }
        else
          this.sublistIndexed[index1 += QueueHelper.SearchFile(1890050)] = current;
        // Only the read position advances on every pass; the write position moves only when an
        // entry is kept.
        index2 += QueueHelper.SearchFile(1890054);
      }
      // Drops everything after the last kept entry. For example, with 10 entries and index1 at 3,
      // this removes the 6 entries at positions 4 to 9 and leaves 4.
      this.sublistIndexed.RemoveRange(index1 + 1, this.sublistIndexed.Count - index1 - 1);
    }

    /// <summary>
    /// Reads bytes from source starting at numBytes, shifting each one into an accumulator. After
    /// each byte it looks for a code range whose byte count matches the bytes read so far and whose
    /// bounds contain the accumulated value. The first match ends the scan, returning the code and
    /// reporting through numBytesRead how many bytes it used. If nothing matches, both outputs come
    /// from constants.
    /// </summary>
    internal int CheckBookmark(byte[] source, int numBytes, out int numBytesRead)
    {
      int num1 = QueueHelper.SearchFile(1890058);
      // The number of bytes read is capped by both the remaining input and a fixed limit. If
      // numBytes is at or past the end of source, the cap is zero or negative, the loop never
      // runs, and the fallback values are returned.
      int num2 = Math.Min(source.Length - numBytes, QueueHelper.SearchFile(1890062));
      for (int index1 = QueueHelper.SearchFile(1890066); index1 < num2; index1 += QueueHelper.SearchFile(1890098))
      {
        // Each new byte is ORed into the low bits after the earlier bytes are shifted up. The
        // shift must be wide enough that bytes do not overlap.
        num1 = num1 << QueueHelper.SearchFile(1890070) | (int) source[index1 + numBytes];
        // Ranges are tried in list order, so when two ranges both match, the one listed earlier
        // wins.
        for (int index2 = QueueHelper.SearchFile(1890074); index2 < this.sublistMain.Count; index2 += QueueHelper.SearchFile(1890094))
        {
          // A range matches only when its byte count equals the bytes consumed so far and the code
          // lies between its low bound (ToggleDialog) and its high bound (ToggleAssistant).
          if (this.sublistMain[index2].RebuildToolbar == index1 + QueueHelper.SearchFile(1890078) && (num1 < this.sublistMain[index2].ToggleDialog ? QueueHelper.SearchFile(1890086) != 0 : (num1 > this.sublistMain[index2].ToggleAssistant ? 1 : 0) == QueueHelper.SearchFile(1890082)))
          {
            // The count reported is derived from the loop position, so callers can advance their
            // input by exactly this many bytes.
            numBytesRead = index1 + QueueHelper.SearchFile(1890090);
            return num1;
          }
        }
      }
      // Fallback when no range matched within the cap. Callers must handle this constant result
      // rather than treating it as a real code.
      numBytesRead = QueueHelper.SearchFile(1890102);
      return QueueHelper.SearchFile(1890106);
    }

    /// <summary>
    /// Maps one code to a single value by halving the sorted mapping entries. The entry found
    /// either gives a pool value, a fixed value, or the code's position within the entry plus the
    /// entry's starting value. A miss is passed to the fallback table.
    /// </summary>
    internal int ResolvePane(int offset)
    {
      int num1 = QueueHelper.SearchFile(1890110);
      // The upper bound is counted back from the list size, so an empty list gives bounds that end
      // the search at once and go straight to the fallback.
      int index = this.sublistIndexed.Count - QueueHelper.SearchFile(1890114);
      while ((num1 > index ? 1 : 0) == QueueHelper.SearchFile(1890142))
      {
        // The midpoint is the sum of the bounds shifted right. The sum of two list indices stays
        // far below int overflow.
        int num2 = num1 + index >> QueueHelper.SearchFile(1890118);
        // A code before the midpoint entry's start moves the upper bound below the midpoint.
        if (offset < this.sublistIndexed[num2].ToggleDialog)
        {
          index = num2 - QueueHelper.SearchFile(1890122);
        }
        else if (offset > this.sublistIndexed[num2].BuildFile)
        {
          // A code past the entry's last covered code, taken from BuildFile, moves the lower bound
          // above the midpoint.
          num1 = num2 + QueueHelper.SearchFile(1890126);
        }
        else
        {
          // The code's position within the entry is added to the entry's starting value. For
          // example, code 65 in an entry starting at 32 with value 256 gives 65 - 32 + 256 = 289.
          int num3 = offset - this.sublistIndexed[num2].ToggleDialog + this.sublistIndexed[num2].DeployEditor;
          // For pool-backed entries, that sum is used as an index into the pool and the stored
          // value is returned.
          if ((int) this.sublistIndexed[num2].DeleteDomain == QueueHelper.SearchFile(1890130))
            return this.sublistContent[num3];
          // Entries of this kind map every code they cover to the same constant.
          if ((int) this.sublistIndexed[num2].DeleteDomain == QueueHelper.SearchFile(1890134))
            return QueueHelper.SearchFile(1890138);
          return num3;
        }
      }
      // After a miss, the fallback table is searched with the same code. Without a fallback the
      // result is a constant, which callers must tell apart from a real value.
      return this.sublistSecondary == null ? QueueHelper.SearchFile(1890146) : this.sublistSecondary.ResolvePane(offset);
    }

    /// <summary>
    /// Works like ResolvePane, but writes the result into values and returns how many slots it
    /// filled. This lets one code produce a run of values taken from the pool. The caller's array
    /// must be large enough for the longest run stored in the pool.
    /// </summary>
    internal int OpenOutline(int offset, int[] values)
    {
      int num1 = QueueHelper.SearchFile(1890150);
      // As in ResolvePane, an empty entry list ends the search at once and falls through to the
      // fallback.
      int index = this.sublistIndexed.Count - QueueHelper.SearchFile(1890154);
      while ((num1 > index ? 1 : 0) == QueueHelper.SearchFile(1890206))
      {
        int num2 = num1 + index >> QueueHelper.SearchFile(1890158);
        if (offset < this.sublistIndexed[num2].ToggleDialog)
        {
          index = num2 - QueueHelper.SearchFile(1890162);
        }
        else if (offset > this.sublistIndexed[num2].BuildFile)
        {
          num1 = num2 + QueueHelper.SearchFile(1890166);
        }
        else
        {
          // The same position-plus-start sum as in ResolvePane. It is used only by the first and
          // last cases below.
          int num3 = offset - this.sublistIndexed[num2].ToggleDialog + this.sublistIndexed[num2].DeployEditor;
          if ((int) this.sublistIndexed[num2].DeleteDomain == QueueHelper.SearchFile(1890170))
          {
            // Pool-backed single value: the pool entry at the computed index is written into one
            // slot, and the constant returned is that slot count.
            values[QueueHelper.SearchFile(1890174)] = this.sublistContent[num3];
            return QueueHelper.SearchFile(1890178);
          }
          if ((int) this.sublistIndexed[num2].DeleteDomain == QueueHelper.SearchFile(1890182))
          {
            // For run entries, the entry's own value is the pool index of the run's count. The
            // code's position within the entry plays no part here.
            int start = this.sublistIndexed[num2].DeployEditor;
            // The loop runs for as many slots as the count stored at the run's start. The values
            // copied sit just after that count, so a count of 3 at pool index 10 copies the three
            // values that follow it.
            for (int index2 = QueueHelper.SearchFile(1890186); index2 < this.sublistContent[start]; index2 += QueueHelper.SearchFile(1890194))
              values[index2] = this.sublistContent[start + index2 + QueueHelper.SearchFile(1890190)];
            // The run's count is returned, so the caller reads exactly that many slots.
            return this.sublistContent[start];
          }
          // Any other kind writes the computed sum itself as the single result.
          values[QueueHelper.SearchFile(1890198)] = num3;
          return QueueHelper.SearchFile(1890202);
        }
      }
      // A miss is handed to the fallback table with the same array, so the fallback fills values
      // in the same way.
      if (this.sublistSecondary != null)
        return this.sublistSecondary.OpenOutline(offset, values);
      // The miss result when no fallback is set. The contents of values are left as they were.
      return QueueHelper.SearchFile(1890210);
    }

    /// <summary>
    /// Builds a small table on the spot. Its name is joined from two strings chosen by
    /// hasUncompressed, it has one code range whose byte count is positionToMove, and it has one
    /// mapping span added through AttachView. ExitProject runs before the table is returned so it
    /// is ready for lookups.
    /// </summary>
    internal static ProcessList JoinStub(bool hasUncompressed, int positionToMove)
    {
      // The LoadOutline entry in this initializer is a collection initializer, so it calls Add on
      // the list created by the constructor rather than assigning a new list.
      ProcessList processList = new ProcessList()
      {
        BuildFile = LineManager.ExtractControl(621329) + LineManager.ExtractControl(hasUncompressed ? 26663 : 351519),
        DeployEditor = hasUncompressed,
        LoadOutline = {
          new RegistrySet((ushort) positionToMove, (ushort) QueueHelper.SearchFile(1890214), (ushort) QueueHelper.SearchFile(1890218))
        }
      };
      // The span's bounds and starting value are fixed. Only the code range and the name vary with
      // the arguments.
      processList.AttachView((ushort) QueueHelper.SearchFile(1890222), (ushort) QueueHelper.SearchFile(1890226), (ushort) QueueHelper.SearchFile(1890230));
      // Runs the same sort and compaction as for parsed tables. The second call to the ushort cast
      // is harmless here because the bounds come from constants.
      processList.ExitProject();
      return processList;
    }

    /// <summary>
    /// Builds a table from a token stream. Keyword tokens switch between three data modes and reset
    /// the slot counter. In one mode, value tokens are gathered into code ranges; in the other two,
    /// they are gathered into mapping spans of two different kinds. Each value is stored with its
    /// token length in a small slot array, and a completed group is turned into a range or span.
    /// ExitProject runs at the end.
    /// </summary>
    internal static ProcessList FormatTextFile(ViewEditor decimalRef)
    {
      ProcessList processList = new ProcessList();
      processList.DeployEditor = QueueHelper.SearchFile(1890234) != 0;
      // Token buffer reused for every token. The tokenizer writes into it, and its fixed size
      // limits how long a single token can be.
      byte[] ndx = new byte[QueueHelper.SearchFile(1890238)];
      bool flag1 = QueueHelper.SearchFile(1890242) != 0;
      bool flag3 = QueueHelper.SearchFile(1890246) != 0;
      bool flag2 = QueueHelper.SearchFile(1890250) != 0;
      // The as-cast yields null when Enable holds some other type, and the tokenizer is then built
      // on null.
      BitmapEventArgs source = decimalRef.Enable as BitmapEventArgs;
      bool flag4 = QueueHelper.SearchFile(1890254) != 0;
      // size holds the latest token length and num holds the next free slot in numArray. The
      // keywords reset num so each group starts at a fixed slot.
      int size = QueueHelper.SearchFile(1890258);
      int num = QueueHelper.SearchFile(1890262);
      // Slots for one group in progress: pairs of value and token length, written in arrival order
      // until the group is complete.
      ushort[] numArray = new ushort[QueueHelper.SearchFile(1890266)];
      PdfTokenizer dataReader = new PdfTokenizer(source);
      ProjectSite index1 = (ProjectSite) QueueHelper.SearchFile(1890270);
      // The loop runs until flag4 changes. The only code that changes it is the stop test below,
      // which then breaks out of the loop, so the loop ends only on that test.
      while ((flag4 ? 1 : 0) == QueueHelper.SearchFile(1890426))
      {
        // Reads the next token into ndx, returning its length and reporting its kind through
        // index1.
        size = dataReader.ToggleBitmap(ndx, out index1);
        // Stops when the token length is below a bound, or, for tokens that pass that bound, when
        // the token kind equals a fixed value.
        if (size < QueueHelper.SearchFile(1890274) ? QueueHelper.SearchFile(1890282) != 0 : (int) index1 == QueueHelper.SearchFile(1890278))
        {
          flag4 = QueueHelper.SearchFile(1890286) != 0;
          break;
        }
        // The token bytes are decoded as UTF-8 and trimmed of surrounding white space before being
        // compared with the keywords.
        string forBatchList = Encoding.UTF8.GetString(ndx, QueueHelper.SearchFile(1890290), size).Trim();
        // The six keywords form three pairs, one for each data mode. The first of each pair sets
        // its flag from a constant and resets the slot counter; the second sets the flag again
        // from another constant. Keywords are tested before any data mode, so a keyword token is
        // never stored as a value.
        if (forBatchList == LineManager.ExtractControl(621348))
        {
          flag2 = QueueHelper.SearchFile(1890294) != 0;
          num = QueueHelper.SearchFile(1890298);
        }
        else if (forBatchList == LineManager.ExtractControl(621387))
          flag2 = QueueHelper.SearchFile(1890302) != 0;
        else if (forBatchList == LineManager.ExtractControl(621422))
        {
          flag1 = QueueHelper.SearchFile(1890306) != 0;
          num = QueueHelper.SearchFile(1890310);
        }
        else if (forBatchList == LineManager.ExtractControl(621447))
        {
          flag3 = QueueHelper.SearchFile(1890314) != 0;
          num = QueueHelper.SearchFile(1890318);
        }
        else if (forBatchList == LineManager.ExtractControl(621474))
          flag1 = QueueHelper.SearchFile(1890322) != 0;
        else if (forBatchList == LineManager.ExtractControl(621495))
          flag3 = QueueHelper.SearchFile(1890326) != 0;
        else if (flag2)
        {
          // Range mode: the token becomes a number through ReplaceName, and its length is stored
          // in the next slot.
          numArray[num] = ProcessList.ReplaceName(ndx, size);
          num += QueueHelper.SearchFile(1890330);
          numArray[num] = (ushort) size;
          num += QueueHelper.SearchFile(1890334);
          // Once the counter reaches the group size, three slots build a code range and the
          // counter goes back to its start, ready for the next group.
          if (num == QueueHelper.SearchFile(1890338))
          {
            processList.LoadOutline.Add(new RegistrySet(numArray[QueueHelper.SearchFile(1890342)], numArray[QueueHelper.SearchFile(1890346)], numArray[QueueHelper.SearchFile(1890350)]));
            num = QueueHelper.SearchFile(1890354);
          }
        }
        else if (flag1 | flag3)
        {
          // Span modes: tokens of one kind are read as raw bytes through ReplaceName, and all
          // others as digit text through ShiftField. Both value forms can therefore appear in the
          // same group.
          if ((int) index1 == QueueHelper.SearchFile(1890358))
          {
            numArray[num] = ProcessList.ReplaceName(ndx, size);
            num += QueueHelper.SearchFile(1890362);
          }
          else
          {
            // The digit value is cast to ushort, so a larger number wraps around before it is
            // stored.
            numArray[num] = (ushort) ProcessList.ShiftField(ndx, size);
            num += QueueHelper.SearchFile(1890366);
          }
          numArray[num] = (ushort) size;
          num += QueueHelper.SearchFile(1890370);
          // At the first group size, the first span mode adds a span and restarts the group. If
          // neither span mode is set, the group is dropped.
          if (num == QueueHelper.SearchFile(1890374))
          {
            if (flag1)
            {
              // The span's bounds and starting value come from three of the slots, and its kind is
              // the first mode's constant.
              processList.ListActivity(numArray[QueueHelper.SearchFile(1890378)], numArray[QueueHelper.SearchFile(1890382)], (ActionList) QueueHelper.SearchFile(1890386), numArray[QueueHelper.SearchFile(1890390)]);
              num = QueueHelper.SearchFile(1890394);
            }
            else if (!flag3)
              num = QueueHelper.SearchFile(1890398);
          }
          // A second completion test lets the other span mode use a different group size. When
          // flag1 and flag3 are both set, the first mode has already restarted the group above.
          if (num == QueueHelper.SearchFile(1890402))
          {
            if (flag3)
              processList.ListActivity(numArray[QueueHelper.SearchFile(1890406)], numArray[QueueHelper.SearchFile(1890410)], (ActionList) QueueHelper.SearchFile(1890414), numArray[QueueHelper.SearchFile(1890418)]);
            num = QueueHelper.SearchFile(1890422);
          }
        }
      }
      // Spans were appended in stream order, so sorting and merging are needed before ResolvePane
      // or OpenOutline can search this table.
      processList.ExitProject();
      return processList;
    }

    /// <summary>
    /// Copies bytes from hsr into buf until buf is full, the read returns a stop value, or a
    /// separator byte follows stored data. Separator bytes seen before any data are skipped. The
    /// return value is the number of bytes stored.
    /// </summary>
    private static int SegmentToOffset(Stream hsr, byte[] buf)
    {
      int num = QueueHelper.SearchFile(1890430);
      int hsr1 = QueueHelper.SearchFile(1890434);
      bool flag = QueueHelper.SearchFile(1890438) != 0;
      while (num < buf.Length)
      {
        // Stream.ReadByte returns a byte value or -1 at the end of the stream, so the result is
        // kept in an int.
        hsr1 = hsr.ReadByte();
        if (hsr1 == QueueHelper.SearchFile(1890442))
          break;
        // Four constants define the separator set. The condition is written so that a match on one
        // of the first three takes the value of a fourth constant.
        if (!(hsr1 != QueueHelper.SearchFile(1890446) && hsr1 != QueueHelper.SearchFile(1890450) && hsr1 != QueueHelper.SearchFile(1890454)) ? QueueHelper.SearchFile(1890462) != 0 : hsr1 == QueueHelper.SearchFile(1890458))
        {
          // A separator ends the copy only once flag has been set by a stored byte. Before that,
          // separators are skipped.
          if (flag)
            break;
        }
        else
        {
          // The byte is stored and counted, and flag is set so the next separator ends the copy.
          buf[num] = (byte) hsr1;
          num += QueueHelper.SearchFile(1890466);
          flag = QueueHelper.SearchFile(1890470) != 0;
        }
      }
      // A return of 0 means nothing was stored before the stop value or the end of the buffer.
      return num;
    }

    /// <summary>
    /// Turns a short byte token into a number. One length reads a single byte; another combines two
    /// bytes by multiplying one and adding the other. Any other length yields a fixed default, so
    /// longer tokens are not decoded.
    /// </summary>
    private static ushort ReplaceName(byte[] vmp, int hid)
    {
      ushort num = (ushort) QueueHelper.SearchFile(1890474);
      // The order of the two multiplied and added bytes is fixed by the constant indices, and the
      // result is cast to ushort.
      if (hid == QueueHelper.SearchFile(1890478))
        num = (ushort) vmp[QueueHelper.SearchFile(1890482)];
      else if (hid == QueueHelper.SearchFile(1890486))
        num = (ushort) (QueueHelper.SearchFile(1890490) * (int) vmp[QueueHelper.SearchFile(1890494)] + (int) vmp[QueueHelper.SearchFile(1890498)]);
      return num;
    }

    /// <summary>
    /// Turns a digit token into a number, working from its last byte toward its first. Each byte
    /// has a fixed offset subtracted, is multiplied by a running place value, and the place value
    /// grows by a fixed factor each step.
    /// </summary>
    private static int ShiftField(byte[] vmp, int codeSize)
    {
      int num1 = QueueHelper.SearchFile(1890502);
      int num2 = QueueHelper.SearchFile(1890506);
      // The index starts near the end of the token and moves down by a fixed step, ending when the
      // comparison with a bound matches a constant.
      for (int index = codeSize - QueueHelper.SearchFile(1890510); (index < QueueHelper.SearchFile(1890526) ? 1 : 0) == QueueHelper.SearchFile(1890530); index -= QueueHelper.SearchFile(1890522))
      {
        // A byte below the offset gives a negative term, so input that is not a digit changes the
        // sum rather than stopping it.
        num1 += ((int) vmp[index] - QueueHelper.SearchFile(1890514)) * num2;
        // The place value is an int and can overflow on very long tokens before the loop ends.
        num2 *= QueueHelper.SearchFile(1890518);
      }
      return num1;
    }

    /// <summary>
    /// Returns a stored table by name. Each name is compared in turn and leads to one factory;
    /// several factories are reached by two different names. Each call builds a new table, so
    /// callers never share the lists. An unknown name throws NotSupportedException with the name
    /// included in the message.
    /// </summary>
    internal static ProcessList BatchBuildToolbar(string name)
    {
      ProcessList processList;
      if (name == LineManager.ExtractControl(362343))
        processList = ProcessList.BuildDevice();
      else if (name == LineManager.ExtractControl(362376))
        processList = ProcessList.IncreaseForm();
      else if (name == LineManager.ExtractControl(362407) || name == LineManager.ExtractControl(362444))
        processList = ProcessList.SaveComponent();
      else if (name == LineManager.ExtractControl(362481))
        processList = ProcessList.NavigateAssembly();
      else if (name == LineManager.ExtractControl(621518))
        processList = ProcessList.UncheckTextFile();
      else if (name == LineManager.ExtractControl(621543) || name == LineManager.ExtractControl(621568))
        processList = ProcessList.AllocateNode();
      else if (name == LineManager.ExtractControl(621593))
        processList = ProcessList.EnableWindow();
      else if (name == LineManager.ExtractControl(407464))
        processList = ProcessList.SearchLine();
      else if (name == LineManager.ExtractControl(621620))
        processList = ProcessList.SelectResource();
      else if (name == LineManager.ExtractControl(407493))
        processList = ProcessList.GenerateRegistry();
      else if (name == LineManager.ExtractControl(621651))
        processList = ProcessList.DisconnectBitmap();
      else if (name == LineManager.ExtractControl(621678))
        processList = ProcessList.CheckDialog();
      else if (name == LineManager.ExtractControl(362186) || name == LineManager.ExtractControl(621707))
        processList = ProcessList.ExitDevice();
      else if (name == LineManager.ExtractControl(621730) || name == LineManager.ExtractControl(621747))
        processList = ProcessList.DeleteEditor();
      else if (name == LineManager.ExtractControl(621764))
        processList = ProcessList.CopyProcess();
      else if (name == LineManager.ExtractControl(621785))
        processList = ProcessList.DisableAddin();
      else if (name == LineManager.ExtractControl(407377) || name == LineManager.ExtractControl(407406))
        processList = ProcessList.UncheckDevice();
      else if (name == LineManager.ExtractControl(621806))
        processList = ProcessList.ToggleMenu();
      else if (name == LineManager.ExtractControl(621835))
        processList = ProcessList.LoadConnection();
      else if (name == LineManager.ExtractControl(621870))
        processList = ProcessList.GenerateView();
      else if (name == LineManager.ExtractControl(621895))
        processList = ProcessList.AllocateTemplate();
      else if (name == LineManager.ExtractControl(621916))
        processList = ProcessList.ReplaceFunction();
      else if (name == LineManager.ExtractControl(621941))
        processList = ProcessList.AttachProcess();
      else if (name == LineManager.ExtractControl(407437))
        processList = ProcessList.JoinEmulator();
      else
        throw new NotSupportedException(LineManager.ExtractControl(621970) + name + LineManager.ExtractControl(621989));
      // The result comes from a factory or from the throw, so this method never returns null.
      return processList;
    }

    /// <summary>
    /// Factory pattern shared by the other stored tables. It sets the name and flag, adds this
    /// table's single code range, fills a two-dimensional row table through QueueHelper.BuildFile,
    /// and converts each row into a mapping entry. It then loads the value pool. No sort runs, so
    /// the stored rows must already be ordered for the binary search.
    /// </summary>
    private static ProcessList BuildDevice()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622024);
      processList.DeployEditor = QueueHelper.SearchFile(1890698) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(1890702), (ushort) QueueHelper.SearchFile(1890706), (ushort) QueueHelper.SearchFile(1890710)));
      // Row table sized from two constants. BuildFile fills it in place from the data identified
      // by its key.
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(1890714), QueueHelper.SearchFile(1890718)];
      QueueHelper.BuildFile(inSpeed, 1890722);
      // The row count is the length of one dimension, taken from a constant dimension index.
      int length = inSpeed.GetLength(QueueHelper.SearchFile(1902832));
      // Each row gives a start, a length taken from shifted and masked bits, a kind taken from
      // masked bits of another column, and a starting value. Length and kind can therefore share
      // one stored word.
      for (int index = QueueHelper.SearchFile(1902836); index < length; index += QueueHelper.SearchFile(1902868))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(1902840)], (ushort) (inSpeed[index, QueueHelper.SearchFile(1902844)] >> QueueHelper.SearchFile(1902848) & QueueHelper.SearchFile(1902852)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(1902856)] & QueueHelper.SearchFile(1902860)), inSpeed[index, QueueHelper.SearchFile(1902864)]));
      // The pool is loaded after the rows and into an empty list, so the pool indices in the rows
      // count from zero.
      ushort[] collection = new ushort[QueueHelper.SearchFile(1902872)];
      QueueHelper.BuildFile(collection, 1902876);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with one code range, reached through one name in BatchBuildToolbar.
    /// </summary>
    private static ProcessList IncreaseForm()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622055);
      processList.DeployEditor = QueueHelper.SearchFile(1932652) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(1932656), (ushort) QueueHelper.SearchFile(1932660), (ushort) QueueHelper.SearchFile(1932664)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(1932668), QueueHelper.SearchFile(1932672)];
      QueueHelper.BuildFile(inSpeed, 1932676);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(1958996));
      for (int index = QueueHelper.SearchFile(1959000); index < length; index += QueueHelper.SearchFile(1959032))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(1959004)], (ushort) (inSpeed[index, QueueHelper.SearchFile(1959008)] >> QueueHelper.SearchFile(1959012) & QueueHelper.SearchFile(1959016)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(1959020)] & QueueHelper.SearchFile(1959024)), inSpeed[index, QueueHelper.SearchFile(1959028)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(1959036)];
      QueueHelper.BuildFile(collection, 1959040);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with one code range. Two names in BatchBuildToolbar lead here.
    /// </summary>
    private static ProcessList SaveComponent()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622084);
      processList.DeployEditor = QueueHelper.SearchFile(1978978) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(1978982), (ushort) QueueHelper.SearchFile(1978986), (ushort) QueueHelper.SearchFile(1978990)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(1978994), QueueHelper.SearchFile(1978998)];
      QueueHelper.BuildFile(inSpeed, 1979002);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2001410));
      for (int index = QueueHelper.SearchFile(2001414); index < length; index += QueueHelper.SearchFile(2001446))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2001418)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2001422)] >> QueueHelper.SearchFile(2001426) & QueueHelper.SearchFile(2001430)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2001434)] & QueueHelper.SearchFile(2001438)), inSpeed[index, QueueHelper.SearchFile(2001442)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2001450)];
      QueueHelper.BuildFile(collection, 2001454);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with one code range and its own row and pool data.
    /// </summary>
    private static ProcessList NavigateAssembly()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622119);
      processList.DeployEditor = QueueHelper.SearchFile(2041318) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2041322), (ushort) QueueHelper.SearchFile(2041326), (ushort) QueueHelper.SearchFile(2041330)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2041334), QueueHelper.SearchFile(2041338)];
      QueueHelper.BuildFile(inSpeed, 2041342);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2060852));
      for (int index = QueueHelper.SearchFile(2060856); index < length; index += QueueHelper.SearchFile(2060888))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2060860)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2060864)] >> QueueHelper.SearchFile(2060868) & QueueHelper.SearchFile(2060872)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2060876)] & QueueHelper.SearchFile(2060880)), inSpeed[index, QueueHelper.SearchFile(2060884)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2060892)];
      QueueHelper.BuildFile(collection, 2060896);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern, but with five code ranges. CheckBookmark tries them in the order they are
    /// added here.
    /// </summary>
    private static ProcessList UncheckTextFile()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622154);
      processList.DeployEditor = QueueHelper.SearchFile(2076832) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2076836), (ushort) QueueHelper.SearchFile(2076840), (ushort) QueueHelper.SearchFile(2076844)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2076848), (ushort) QueueHelper.SearchFile(2076852), (ushort) QueueHelper.SearchFile(2076856)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2076860), (ushort) QueueHelper.SearchFile(2076864), (ushort) QueueHelper.SearchFile(2076868)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2076872), (ushort) QueueHelper.SearchFile(2076876), (ushort) QueueHelper.SearchFile(2076880)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2076884), (ushort) QueueHelper.SearchFile(2076888), (ushort) QueueHelper.SearchFile(2076892)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2076896), QueueHelper.SearchFile(2076900)];
      QueueHelper.BuildFile(inSpeed, 2076904);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2077866));
      for (int index = QueueHelper.SearchFile(2077870); index < length; index += QueueHelper.SearchFile(2077902))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2077874)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2077878)] >> QueueHelper.SearchFile(2077882) & QueueHelper.SearchFile(2077886)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2077890)] & QueueHelper.SearchFile(2077894)), inSpeed[index, QueueHelper.SearchFile(2077898)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2077906)];
      QueueHelper.BuildFile(collection, 2077910);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with four code ranges. Two names in BatchBuildToolbar lead here.
    /// </summary>
    private static ProcessList AllocateNode()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622177);
      processList.DeployEditor = QueueHelper.SearchFile(2078054) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2078058), (ushort) QueueHelper.SearchFile(2078062), (ushort) QueueHelper.SearchFile(2078066)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2078070), (ushort) QueueHelper.SearchFile(2078074), (ushort) QueueHelper.SearchFile(2078078)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2078082), (ushort) QueueHelper.SearchFile(2078086), (ushort) QueueHelper.SearchFile(2078090)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2078094), (ushort) QueueHelper.SearchFile(2078098), (ushort) QueueHelper.SearchFile(2078102)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2078106), QueueHelper.SearchFile(2078110)];
      QueueHelper.BuildFile(inSpeed, 2078114);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2078902));
      for (int index = QueueHelper.SearchFile(2078906); index < length; index += QueueHelper.SearchFile(2078938))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2078910)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2078914)] >> QueueHelper.SearchFile(2078918) & QueueHelper.SearchFile(2078922)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2078926)] & QueueHelper.SearchFile(2078930)), inSpeed[index, QueueHelper.SearchFile(2078934)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2078942)];
      QueueHelper.BuildFile(collection, 2078946);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with four code ranges, tried in the order they are added.
    /// </summary>
    private static ProcessList EnableWindow()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622200);
      processList.DeployEditor = QueueHelper.SearchFile(2079035) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2079039), (ushort) QueueHelper.SearchFile(2079043), (ushort) QueueHelper.SearchFile(2079047)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2079051), (ushort) QueueHelper.SearchFile(2079055), (ushort) QueueHelper.SearchFile(2079059)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2079063), (ushort) QueueHelper.SearchFile(2079067), (ushort) QueueHelper.SearchFile(2079071)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2079075), (ushort) QueueHelper.SearchFile(2079079), (ushort) QueueHelper.SearchFile(2079083)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2079087), QueueHelper.SearchFile(2079091)];
      QueueHelper.BuildFile(inSpeed, 2079095);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2079877));
      for (int index = QueueHelper.SearchFile(2079881); index < length; index += QueueHelper.SearchFile(2079913))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2079885)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2079889)] >> QueueHelper.SearchFile(2079893) & QueueHelper.SearchFile(2079897)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2079901)] & QueueHelper.SearchFile(2079905)), inSpeed[index, QueueHelper.SearchFile(2079909)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2079917)];
      QueueHelper.BuildFile(collection, 2079921);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with two code ranges.
    /// </summary>
    private static ProcessList SearchLine()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622225);
      processList.DeployEditor = QueueHelper.SearchFile(2080010) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2080014), (ushort) QueueHelper.SearchFile(2080018), (ushort) QueueHelper.SearchFile(2080022)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2080026), (ushort) QueueHelper.SearchFile(2080030), (ushort) QueueHelper.SearchFile(2080034)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2080038), QueueHelper.SearchFile(2080042)];
      QueueHelper.BuildFile(inSpeed, 2080046);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2112444));
      for (int index = QueueHelper.SearchFile(2112448); index < length; index += QueueHelper.SearchFile(2112480))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2112452)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2112456)] >> QueueHelper.SearchFile(2112460) & QueueHelper.SearchFile(2112464)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2112468)] & QueueHelper.SearchFile(2112472)), inSpeed[index, QueueHelper.SearchFile(2112476)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2112484)];
      QueueHelper.BuildFile(collection, 2112488);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with three code ranges.
    /// </summary>
    private static ProcessList SelectResource()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622252);
      processList.DeployEditor = QueueHelper.SearchFile(2139510) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2139514), (ushort) QueueHelper.SearchFile(2139518), (ushort) QueueHelper.SearchFile(2139522)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2139526), (ushort) QueueHelper.SearchFile(2139530), (ushort) QueueHelper.SearchFile(2139534)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2139538), (ushort) QueueHelper.SearchFile(2139542), (ushort) QueueHelper.SearchFile(2139546)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2139550), QueueHelper.SearchFile(2139554)];
      QueueHelper.BuildFile(inSpeed, 2139558);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2171446));
      for (int index = QueueHelper.SearchFile(2171450); index < length; index += QueueHelper.SearchFile(2171482))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2171454)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2171458)] >> QueueHelper.SearchFile(2171462) & QueueHelper.SearchFile(2171466)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2171470)] & QueueHelper.SearchFile(2171474)), inSpeed[index, QueueHelper.SearchFile(2171478)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2171486)];
      QueueHelper.BuildFile(collection, 2171490);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with two code ranges and its own row and pool data.
    /// </summary>
    private static ProcessList GenerateRegistry()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622281);
      processList.DeployEditor = QueueHelper.SearchFile(2199426) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2199430), (ushort) QueueHelper.SearchFile(2199434), (ushort) QueueHelper.SearchFile(2199438)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2199442), (ushort) QueueHelper.SearchFile(2199446), (ushort) QueueHelper.SearchFile(2199450)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2199454), QueueHelper.SearchFile(2199458)];
      QueueHelper.BuildFile(inSpeed, 2199462);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2235748));
      for (int index = QueueHelper.SearchFile(2235752); index < length; index += QueueHelper.SearchFile(2235784))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2235756)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2235760)] >> QueueHelper.SearchFile(2235764) & QueueHelper.SearchFile(2235768)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2235772)] & QueueHelper.SearchFile(2235776)), inSpeed[index, QueueHelper.SearchFile(2235780)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2235788)];
      QueueHelper.BuildFile(collection, 2235792);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with one code range.
    /// </summary>
    private static ProcessList DisconnectBitmap()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622306);
      processList.DeployEditor = QueueHelper.SearchFile(2254852) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2254856), (ushort) QueueHelper.SearchFile(2254860), (ushort) QueueHelper.SearchFile(2254864)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2254868), QueueHelper.SearchFile(2254872)];
      QueueHelper.BuildFile(inSpeed, 2254876);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2255010));
      for (int index = QueueHelper.SearchFile(2255014); index < length; index += QueueHelper.SearchFile(2255046))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2255018)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2255022)] >> QueueHelper.SearchFile(2255026) & QueueHelper.SearchFile(2255030)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2255034)] & QueueHelper.SearchFile(2255038)), inSpeed[index, QueueHelper.SearchFile(2255042)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2255050)];
      QueueHelper.BuildFile(collection, 2255054);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with three code ranges.
    /// </summary>
    private static ProcessList CheckDialog()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622331);
      processList.DeployEditor = QueueHelper.SearchFile(2255063) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2255067), (ushort) QueueHelper.SearchFile(2255071), (ushort) QueueHelper.SearchFile(2255075)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2255079), (ushort) QueueHelper.SearchFile(2255083), (ushort) QueueHelper.SearchFile(2255087)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2255091), (ushort) QueueHelper.SearchFile(2255095), (ushort) QueueHelper.SearchFile(2255099)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2255103), QueueHelper.SearchFile(2255107)];
      QueueHelper.BuildFile(inSpeed, 2255111);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2291559));
      for (int index = QueueHelper.SearchFile(2291563); index < length; index += QueueHelper.SearchFile(2291595))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2291567)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2291571)] >> QueueHelper.SearchFile(2291575) & QueueHelper.SearchFile(2291579)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2291583)] & QueueHelper.SearchFile(2291587)), inSpeed[index, QueueHelper.SearchFile(2291591)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2291599)];
      QueueHelper.BuildFile(collection, 2291603);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with two code ranges. Two names in BatchBuildToolbar lead here.
    /// </summary>
    private static ProcessList ExitDevice()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622358);
      processList.DeployEditor = QueueHelper.SearchFile(2310709) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2310713), (ushort) QueueHelper.SearchFile(2310717), (ushort) QueueHelper.SearchFile(2310721)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2310725), (ushort) QueueHelper.SearchFile(2310729), (ushort) QueueHelper.SearchFile(2310733)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2310737), QueueHelper.SearchFile(2310741)];
      QueueHelper.BuildFile(inSpeed, 2310745);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2327025));
      for (int index = QueueHelper.SearchFile(2327029); index < length; index += QueueHelper.SearchFile(2327061))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2327033)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2327037)] >> QueueHelper.SearchFile(2327041) & QueueHelper.SearchFile(2327045)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2327049)] & QueueHelper.SearchFile(2327053)), inSpeed[index, QueueHelper.SearchFile(2327057)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2327065)];
      QueueHelper.BuildFile(collection, 2327069);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with three code ranges. Two names in BatchBuildToolbar lead here.
    /// </summary>
    private static ProcessList DeleteEditor()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622377);
      processList.DeployEditor = QueueHelper.SearchFile(2330773) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2330777), (ushort) QueueHelper.SearchFile(2330781), (ushort) QueueHelper.SearchFile(2330785)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2330789), (ushort) QueueHelper.SearchFile(2330793), (ushort) QueueHelper.SearchFile(2330797)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2330801), (ushort) QueueHelper.SearchFile(2330805), (ushort) QueueHelper.SearchFile(2330809)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2330813), QueueHelper.SearchFile(2330817)];
      QueueHelper.BuildFile(inSpeed, 2330821);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2347101));
      for (int index = QueueHelper.SearchFile(2347105); index < length; index += QueueHelper.SearchFile(2347137))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2347109)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2347113)] >> QueueHelper.SearchFile(2347117) & QueueHelper.SearchFile(2347121)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2347125)] & QueueHelper.SearchFile(2347129)), inSpeed[index, QueueHelper.SearchFile(2347133)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2347141)];
      QueueHelper.BuildFile(collection, 2347145);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with two code ranges. Besides being chosen by name, DisableAddin builds one of
    /// these as its fallback table.
    /// </summary>
    private static ProcessList CopyProcess()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622392);
      processList.DeployEditor = QueueHelper.SearchFile(2350849) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2350853), (ushort) QueueHelper.SearchFile(2350857), (ushort) QueueHelper.SearchFile(2350861)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2350865), (ushort) QueueHelper.SearchFile(2350869), (ushort) QueueHelper.SearchFile(2350873)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2350877), QueueHelper.SearchFile(2350881)];
      QueueHelper.BuildFile(inSpeed, 2350885);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2352387));
      for (int index = QueueHelper.SearchFile(2352391); index < length; index += QueueHelper.SearchFile(2352423))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2352395)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2352399)] >> QueueHelper.SearchFile(2352403) & QueueHelper.SearchFile(2352407)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2352411)] & QueueHelper.SearchFile(2352415)), inSpeed[index, QueueHelper.SearchFile(2352419)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2352427)];
      QueueHelper.BuildFile(collection, 2352431);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with two code ranges, plus a fallback table. Codes missing from its own rows
    /// are answered by a new CopyProcess table.
    /// </summary>
    private static ProcessList DisableAddin()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622411);
      processList.DeployEditor = QueueHelper.SearchFile(2352446) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2352450), (ushort) QueueHelper.SearchFile(2352454), (ushort) QueueHelper.SearchFile(2352458)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2352462), (ushort) QueueHelper.SearchFile(2352466), (ushort) QueueHelper.SearchFile(2352470)));
      // Each call builds a separate fallback table, so changes to one instance's fallback do not
      // affect another's.
      processList.DeleteDomain = ProcessList.CopyProcess();
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2352474), QueueHelper.SearchFile(2352478)];
      QueueHelper.BuildFile(inSpeed, 2352482);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2352561));
      for (int index = QueueHelper.SearchFile(2352565); index < length; index += QueueHelper.SearchFile(2352597))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2352569)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2352573)] >> QueueHelper.SearchFile(2352577) & QueueHelper.SearchFile(2352581)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2352585)] & QueueHelper.SearchFile(2352589)), inSpeed[index, QueueHelper.SearchFile(2352593)]));
      // Unlike most factories, no BuildFile fill precedes AddRange here, so the pool receives the
      // newly allocated elements as they are.
      ushort[] collection = new ushort[QueueHelper.SearchFile(2352601)];
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with two code ranges. Two names in BatchBuildToolbar lead here.
    /// </summary>
    private static ProcessList UncheckDevice()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622430);
      processList.DeployEditor = QueueHelper.SearchFile(2352605) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2352609), (ushort) QueueHelper.SearchFile(2352613), (ushort) QueueHelper.SearchFile(2352617)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2352621), (ushort) QueueHelper.SearchFile(2352625), (ushort) QueueHelper.SearchFile(2352629)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2352633), QueueHelper.SearchFile(2352637)];
      QueueHelper.BuildFile(inSpeed, 2352641);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2382429));
      for (int index = QueueHelper.SearchFile(2382433); index < length; index += QueueHelper.SearchFile(2382465))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2382437)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2382441)] >> QueueHelper.SearchFile(2382445) & QueueHelper.SearchFile(2382449)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2382453)] & QueueHelper.SearchFile(2382457)), inSpeed[index, QueueHelper.SearchFile(2382461)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2382469)];
      QueueHelper.BuildFile(collection, 2382473);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with one code range.
    /// </summary>
    private static ProcessList ToggleMenu()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622457);
      processList.DeployEditor = QueueHelper.SearchFile(2393183) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2393187), (ushort) QueueHelper.SearchFile(2393191), (ushort) QueueHelper.SearchFile(2393195)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2393199), QueueHelper.SearchFile(2393203)];
      QueueHelper.BuildFile(inSpeed, 2393207);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2393815));
      for (int index = QueueHelper.SearchFile(2393819); index < length; index += QueueHelper.SearchFile(2393851))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2393823)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2393827)] >> QueueHelper.SearchFile(2393831) & QueueHelper.SearchFile(2393835)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2393839)] & QueueHelper.SearchFile(2393843)), inSpeed[index, QueueHelper.SearchFile(2393847)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2393855)];
      QueueHelper.BuildFile(collection, 2393859);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with one code range. As in DisableAddin, the pool is added without a fill.
    /// </summary>
    private static ProcessList LoadConnection()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622484);
      processList.DeployEditor = QueueHelper.SearchFile(2394095) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2394099), (ushort) QueueHelper.SearchFile(2394103), (ushort) QueueHelper.SearchFile(2394107)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2394111), QueueHelper.SearchFile(2394115)];
      QueueHelper.BuildFile(inSpeed, 2394119);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2394144));
      for (int index = QueueHelper.SearchFile(2394148); index < length; index += QueueHelper.SearchFile(2394180))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2394152)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2394156)] >> QueueHelper.SearchFile(2394160) & QueueHelper.SearchFile(2394164)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2394168)] & QueueHelper.SearchFile(2394172)), inSpeed[index, QueueHelper.SearchFile(2394176)]));
      // Newly allocated ushort elements default to zero, so any pool-backed entries in this table
      // resolve to zero.
      ushort[] collection = new ushort[QueueHelper.SearchFile(2394184)];
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with three code ranges. BatchBuildToolbar has no name that leads to this
    /// factory.
    /// </summary>
    private static ProcessList OpenStream()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622517);
      processList.DeployEditor = QueueHelper.SearchFile(2394188) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2394192), (ushort) QueueHelper.SearchFile(2394196), (ushort) QueueHelper.SearchFile(2394200)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2394204), (ushort) QueueHelper.SearchFile(2394208), (ushort) QueueHelper.SearchFile(2394212)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2394216), (ushort) QueueHelper.SearchFile(2394220), (ushort) QueueHelper.SearchFile(2394224)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2394228), QueueHelper.SearchFile(2394232)];
      QueueHelper.BuildFile(inSpeed, 2394236);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2426964));
      for (int index = QueueHelper.SearchFile(2426968); index < length; index += QueueHelper.SearchFile(2427000))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2426972)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2426976)] >> QueueHelper.SearchFile(2426980) & QueueHelper.SearchFile(2426984)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2426988)] & QueueHelper.SearchFile(2426992)), inSpeed[index, QueueHelper.SearchFile(2426996)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2427004)];
      QueueHelper.BuildFile(collection, 2427008);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with three code ranges.
    /// </summary>
    private static ProcessList GenerateView()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622546);
      processList.DeployEditor = QueueHelper.SearchFile(2448480) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2448484), (ushort) QueueHelper.SearchFile(2448488), (ushort) QueueHelper.SearchFile(2448492)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2448496), (ushort) QueueHelper.SearchFile(2448500), (ushort) QueueHelper.SearchFile(2448504)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2448508), (ushort) QueueHelper.SearchFile(2448512), (ushort) QueueHelper.SearchFile(2448516)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2448520), QueueHelper.SearchFile(2448524)];
      QueueHelper.BuildFile(inSpeed, 2448528);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2451140));
      for (int index = QueueHelper.SearchFile(2451144); index < length; index += QueueHelper.SearchFile(2451176))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2451148)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2451152)] >> QueueHelper.SearchFile(2451156) & QueueHelper.SearchFile(2451160)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2451164)] & QueueHelper.SearchFile(2451168)), inSpeed[index, QueueHelper.SearchFile(2451172)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2451180)];
      QueueHelper.BuildFile(collection, 2451184);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with two code ranges.
    /// </summary>
    private static ProcessList AllocateTemplate()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622569);
      processList.DeployEditor = QueueHelper.SearchFile(2451412) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2451416), (ushort) QueueHelper.SearchFile(2451420), (ushort) QueueHelper.SearchFile(2451424)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2451428), (ushort) QueueHelper.SearchFile(2451432), (ushort) QueueHelper.SearchFile(2451436)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2451440), QueueHelper.SearchFile(2451444)];
      QueueHelper.BuildFile(inSpeed, 2451448);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2453808));
      for (int index = QueueHelper.SearchFile(2453812); index < length; index += QueueHelper.SearchFile(2453844))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2453816)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2453820)] >> QueueHelper.SearchFile(2453824) & QueueHelper.SearchFile(2453828)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2453832)] & QueueHelper.SearchFile(2453836)), inSpeed[index, QueueHelper.SearchFile(2453840)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2453848)];
      QueueHelper.BuildFile(collection, 2453852);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with two code ranges and its own row and pool data.
    /// </summary>
    private static ProcessList ReplaceFunction()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622588);
      processList.DeployEditor = QueueHelper.SearchFile(2454080) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2454084), (ushort) QueueHelper.SearchFile(2454088), (ushort) QueueHelper.SearchFile(2454092)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2454096), (ushort) QueueHelper.SearchFile(2454100), (ushort) QueueHelper.SearchFile(2454104)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2454108), QueueHelper.SearchFile(2454112)];
      QueueHelper.BuildFile(inSpeed, 2454116);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2457724));
      for (int index = QueueHelper.SearchFile(2457728); index < length; index += QueueHelper.SearchFile(2457760))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2457732)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2457736)] >> QueueHelper.SearchFile(2457740) & QueueHelper.SearchFile(2457744)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2457748)] & QueueHelper.SearchFile(2457752)), inSpeed[index, QueueHelper.SearchFile(2457756)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2457764)];
      QueueHelper.BuildFile(collection, 2457768);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with three code ranges.
    /// </summary>
    private static ProcessList AttachProcess()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622611);
      processList.DeployEditor = QueueHelper.SearchFile(2457996) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2458000), (ushort) QueueHelper.SearchFile(2458004), (ushort) QueueHelper.SearchFile(2458008)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2458012), (ushort) QueueHelper.SearchFile(2458016), (ushort) QueueHelper.SearchFile(2458020)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2458024), (ushort) QueueHelper.SearchFile(2458028), (ushort) QueueHelper.SearchFile(2458032)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2458036), QueueHelper.SearchFile(2458040)];
      QueueHelper.BuildFile(inSpeed, 2458044);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2496394));
      for (int index = QueueHelper.SearchFile(2496398); index < length; index += QueueHelper.SearchFile(2496430))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2496402)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2496406)] >> QueueHelper.SearchFile(2496410) & QueueHelper.SearchFile(2496414)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2496418)] & QueueHelper.SearchFile(2496422)), inSpeed[index, QueueHelper.SearchFile(2496426)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2496434)];
      QueueHelper.BuildFile(collection, 2496438);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }

    /// <summary>
    /// Same pattern with two code ranges. This is the last factory BatchBuildToolbar tests before
    /// throwing for an unknown name.
    /// </summary>
    private static ProcessList JoinEmulator()
    {
      ProcessList processList = new ProcessList();
      processList.BuildFile = LineManager.ExtractControl(622638);
      processList.DeployEditor = QueueHelper.SearchFile(2503066) != 0;
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2503070), (ushort) QueueHelper.SearchFile(2503074), (ushort) QueueHelper.SearchFile(2503078)));
      processList.LoadOutline.Add(new RegistrySet((ushort) QueueHelper.SearchFile(2503082), (ushort) QueueHelper.SearchFile(2503086), (ushort) QueueHelper.SearchFile(2503090)));
      ushort[,] inSpeed = new ushort[QueueHelper.SearchFile(2503094), QueueHelper.SearchFile(2503098)];
      QueueHelper.BuildFile(inSpeed, 2503102);
      int length = inSpeed.GetLength(QueueHelper.SearchFile(2541236));
      for (int index = QueueHelper.SearchFile(2541240); index < length; index += QueueHelper.SearchFile(2541272))
        processList.ToggleBitmap.Add(new AspectAttribute(inSpeed[index, QueueHelper.SearchFile(2541244)], (ushort) (inSpeed[index, QueueHelper.SearchFile(2541248)] >> QueueHelper.SearchFile(2541252) & QueueHelper.SearchFile(2541256)), (ActionList) (inSpeed[index, QueueHelper.SearchFile(2541260)] & QueueHelper.SearchFile(2541264)), inSpeed[index, QueueHelper.SearchFile(2541268)]));
      ushort[] collection = new ushort[QueueHelper.SearchFile(2541276)];
      QueueHelper.BuildFile(collection, 2541280);
      processList.IncreaseXmlFile.AddRange(collection);
      return processList;
    }
  }
}
