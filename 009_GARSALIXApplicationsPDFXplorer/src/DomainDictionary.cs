/*
 * Keeps a grid of int cells, each packing four byte-sized fields, in a flat row-major array whose
 * length is row length (parentPath) times row count (outputPosition). A VectorToken in urlCache
 * holds the grid's origin and end corner. All construction reaches QuoteForm, directly or through
 * AllocateProject, and that call sets up the array and the bounds. The other methods then rewrite
 * or fill the cells in place, copy sub-rectangles out, or serialize cells as bytes to a stream or
 * a caller's buffer.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class DomainDictionary : AssemblySettings
    {

    /// <summary>
    /// Takes the origin from lookup values and uses the caller's two values as row length and row
    /// count. These follow the same path as the four-argument constructor.
    /// </summary>
    internal DomainDictionary(int nextValues, int keywordsToken)
      : this(AspectSettings.DisposeTreeNode(70034), AspectSettings.DisposeTreeNode(70038), nextValues, keywordsToken)
    {
    }

    internal DomainDictionary()
      : this(AspectSettings.DisposeTreeNode(70042), AspectSettings.DisposeTreeNode(70046), AspectSettings.DisposeTreeNode(70050), AspectSettings.DisposeTreeNode(70054))
    {
    }

    /// <summary>
    /// The arguments are origin x, origin y, row length and row count. AllocateProject shifts them
    /// one place right when it calls QuoteForm, behind a null array.
    /// </summary>
    internal DomainDictionary(int nextValues, int keywordsToken, int addressPosition, int outputCache)
    {
      this.AllocateProject(nextValues, keywordsToken, addressPosition, outputCache);
    }

    /// <summary>
    /// A non-null array is kept by reference, so later in-place edits such as SortPage are visible
    /// in the caller's array.
    /// </summary>
    internal DomainDictionary(
      int[] nextValues,
      int keywordsToken,
      int addressPosition,
      int outputCache,
      int parentValues)
    {
      this.QuoteForm(nextValues, keywordsToken, addressPosition, outputCache, parentValues);
    }

    /// <summary>
    /// Passing null makes QuoteForm allocate a fresh zero-filled array, so any earlier cell
    /// contents are dropped.
    /// </summary>
    internal override void AllocateProject(
      int nextValues,
      int keywordsToken,
      int addressPosition,
      int outputCache)
    {
      this.QuoteForm((int[]) null, nextValues, keywordsToken, addressPosition, outputCache);
    }

    /// <summary>
    /// The int arguments are origin x, origin y, row length and row count. For example,
    /// QuoteForm(null, 10, 20, 4, 3) allocates 12 cells and sets bounds from (10,20) to (14,23).
    /// </summary>
    internal void QuoteForm(
      int[] nextValues,
      int keywordsToken,
      int addressPosition,
      int outputCache,
      int parentValues)
    {
      this.rootAddress = AspectSettings.DisposeTreeNode(69722) != 0;
      this.parentPath = outputCache;
      this.outputPosition = parentValues;
      this.nextValues = nextValues;
      // Only a null array triggers allocation. A supplied array is used whatever its length.
      if (nextValues == null)
        this.nextValues = new int[outputCache * parentValues];
      this.variableLength = AspectSettings.DisposeTreeNode(69726);
      this.lastHandler = (ReferenceEditor) AspectSettings.DisposeTreeNode(69730);
      // Bounds are stored as the start corner and the start plus size. TogglePciture subtracts the
      // start corner to turn absolute coordinates into array offsets.
      this.urlCache = new VectorToken(keywordsToken, addressPosition, keywordsToken + this.parentPath, addressPosition + this.outputPosition);
    }

    /// <summary>
    /// Rewrites every visited cell by splitting it into four byte fields with shifts and masks and
    /// then repacking them in a new order. ListConfig chooses between the blending branch and the
    /// plain reorder branch.
    /// </summary>
    internal override void SortPage()
    {
      if (this.ListConfig)
      {
        for (int index = AspectSettings.DisposeTreeNode(69734); index < this.nextValues.Length; index += AspectSettings.DisposeTreeNode(69810))
        {
          byte num1 = (byte) (this.nextValues[index] >> AspectSettings.DisposeTreeNode(69738) & AspectSettings.DisposeTreeNode(69742));
          byte num2 = (byte) (this.nextValues[index] >> AspectSettings.DisposeTreeNode(69746) & AspectSettings.DisposeTreeNode(69750));
          byte num3 = (byte) (this.nextValues[index] & AspectSettings.DisposeTreeNode(69754));
          byte num4 = (byte) (this.nextValues[index] >> AspectSettings.DisposeTreeNode(69758));
          // num4 is the field taken from the highest bits. Cells whose num4 reaches the threshold
          // keep their other three fields unchanged before repacking.
          if (num4 < AspectSettings.DisposeTreeNode(69762))
          {
            if (num4 == AspectSettings.DisposeTreeNode(69766))
            {
              num3 = num2 = num1 = (byte) AspectSettings.DisposeTreeNode(69770);
            }
            else
            {
              // Each field becomes (num4 * field + num5) >> shift, which mixes the original field,
              // weighted by num4, with a constant weighted by the remainder folded into num5.
              int num5 = (AspectSettings.DisposeTreeNode(69774) - num4) * AspectSettings.DisposeTreeNode(69778);
              num1 = (byte) (num4 * num1 + num5 >> AspectSettings.DisposeTreeNode(69782));
              num2 = (byte) (num4 * num2 + num5 >> AspectSettings.DisposeTreeNode(69786));
              num3 = (byte) (num4 * num3 + num5 >> AspectSettings.DisposeTreeNode(69790));
            }
          }
          // The repacked cell holds num3, num2 and num1 at shifted positions plus a fixed
          // constant. The original num4 field is therefore not kept in this branch.
          this.nextValues[index] = (num3 << AspectSettings.DisposeTreeNode(69794)) + (num2 << AspectSettings.DisposeTreeNode(69798)) + (num1 << AspectSettings.DisposeTreeNode(69802)) + AspectSettings.DisposeTreeNode(69806);
        }
      }
      else
      {
        for (int index = AspectSettings.DisposeTreeNode(69814); index < this.nextValues.Length; index += AspectSettings.DisposeTreeNode(69858))
        {
          byte num4 = (byte) (this.nextValues[index] >> AspectSettings.DisposeTreeNode(69818) & AspectSettings.DisposeTreeNode(69822));
          byte num1 = (byte) (this.nextValues[index] >> AspectSettings.DisposeTreeNode(69826) & AspectSettings.DisposeTreeNode(69830));
          byte num2 = (byte) (this.nextValues[index] >> AspectSettings.DisposeTreeNode(69834) & AspectSettings.DisposeTreeNode(69838));
          byte num3 = (byte) (this.nextValues[index] & AspectSettings.DisposeTreeNode(69842));
          // This branch keeps all four fields, moving num4, which was read first, into the lowest
          // position without a shift.
          this.nextValues[index] = (num3 << AspectSettings.DisposeTreeNode(69846)) + (num2 << AspectSettings.DisposeTreeNode(69850)) + (num1 << AspectSettings.DisposeTreeNode(69854)) + num4;
        }
      }
    }

    /// <summary>
    /// Creates a grid at the given origin and size. When parentValues is true, it fills that grid
    /// row by row from this one. The source offset is (y - originY + row) * rowLength + (x -
    /// originX). For example, with this grid at (0,0) and row length 10, a 4-by-2 request at (2,3)
    /// copies cells 32..35 and 42..45 into destination offsets 0 and 4. A region that runs past the
    /// array makes Array.Copy throw.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override TreeNodeAttribute TogglePciture(
      int nextValues,
      int keywordsToken,
      int addressPosition,
      int outputCache,
      bool parentValues)
    {
      DomainDictionary domainDictionary = new DomainDictionary(nextValues, keywordsToken, addressPosition, outputCache);
      // When parentValues is false, the new grid keeps the zeroed cells allocated by QuoteForm.
      if (parentValues)
      {
        for (int index = AspectSettings.DisposeTreeNode(69862); index < outputCache; index += AspectSettings.DisposeTreeNode(69866))
          Array.Copy((Array) this.nextValues, (keywordsToken - this.urlCache.keywordsToken + index) * this.parentPath + (nextValues - this.urlCache.nextValues), (Array) domainDictionary.nextValues, index * addressPosition, addressPosition);
      }
      return (TreeNodeAttribute) domainDictionary;
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override void ConnectConnection(
      byte nextValues,
      byte keywordsToken,
      byte addressPosition,
      byte outputCache)
    {
      // Packs the four bytes into one int, with outputCache, nextValues and keywordsToken shifted
      // and addressPosition in the low bits. The same value is then stored in each visited cell.
      int num = ((int) outputCache << AspectSettings.DisposeTreeNode(69870)) + ((int) nextValues << AspectSettings.DisposeTreeNode(69874)) + ((int) keywordsToken << AspectSettings.DisposeTreeNode(69878)) + (int) addressPosition;
      for (int index = AspectSettings.DisposeTreeNode(69882); index < this.nextValues.Length; index += AspectSettings.DisposeTreeNode(69886))
        this.nextValues[index] = num;
    }

    /// <summary>
    /// Streams the cells in chunks. length is the number of cells per pass, capped by a lookup
    /// value and by the total. val1 counts the cells still to write.
    /// </summary>
    internal override void ExitPlugin(Stream nextValues)
    {
      int length = Math.Min(AspectSettings.DisposeTreeNode(69890), this.nextValues.Length);
      int val1 = this.nextValues.Length;
      int num1 = AspectSettings.DisposeTreeNode(69894);
      int num2 = AspectSettings.DisposeTreeNode(69898);
      byte[] buffer = new byte[AspectSettings.DisposeTreeNode(69902)];
      while (val1 > AspectSettings.DisposeTreeNode(69994))
      {
        num2 = AspectSettings.DisposeTreeNode(69906);
        // num1 walks the whole cell array across all passes. num2 restarts at each pass and
        // indexes cells within the reused buffer.
        for (int index = AspectSettings.DisposeTreeNode(69910); index < length; index += AspectSettings.DisposeTreeNode(69978))
        {
          // Each cell is split into separate bytes stored in consecutive buffer slots for that
          // cell, by shifting and masking.
          buffer[AspectSettings.DisposeTreeNode(69914) * num2] = (byte) (this.nextValues[num1] >> AspectSettings.DisposeTreeNode(69918) & AspectSettings.DisposeTreeNode(69922));
          buffer[AspectSettings.DisposeTreeNode(69926) * num2 + AspectSettings.DisposeTreeNode(69930)] = (byte) (this.nextValues[num1] >> AspectSettings.DisposeTreeNode(69934) & AspectSettings.DisposeTreeNode(69938));
          buffer[AspectSettings.DisposeTreeNode(69942) * num2 + AspectSettings.DisposeTreeNode(69946)] = (byte) (this.nextValues[num1] >> AspectSettings.DisposeTreeNode(69950) & AspectSettings.DisposeTreeNode(69954));
          buffer[AspectSettings.DisposeTreeNode(69958) * num2 + AspectSettings.DisposeTreeNode(69962)] = (byte) (this.nextValues[num1] & AspectSettings.DisposeTreeNode(69966));
          num1 += AspectSettings.DisposeTreeNode(69970);
          num2 += AspectSettings.DisposeTreeNode(69974);
        }
        // Writes only the part of the buffer filled in this pass, because the buffer is reused and
        // may hold stale bytes beyond it.
        nextValues.Write(buffer, AspectSettings.DisposeTreeNode(69982), num2 * AspectSettings.DisposeTreeNode(69986));
        val1 -= length;
        // The next pass is shortened to the remaining cell count, so the final chunk never reads
        // past the array.
        length = Math.Min(AspectSettings.DisposeTreeNode(69990), val1);
      }
    }

    /// <summary>
    /// Tests whether the product of the two arguments exceeds the cell count, then compares that 0
    /// or 1 result with a lookup value.
    /// </summary>
    internal override bool ResolveStub(int nextValues, int keywordsToken)
    {
      return (nextValues * keywordsToken > this.nextValues.Length ? 1 : 0) == AspectSettings.DisposeTreeNode(69998);
    }

    internal override void SaveVector(object nextValues)
    {
      // The explicit cast throws InvalidCastException for anything that is not an int[]. A null
      // value is stored as is.
      this.nextValues = (int[]) nextValues;
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public override void IncreaseComponent(
      int nextValues,
      byte[] keywordsToken,
      int addressPosition,
      int outputCache)
    {
      // Buffer.BlockCopy works in bytes, so both the row offset nextValues * length and the
      // destination offset addressPosition are byte counts.
      int length = this.urlCache.DetachView * AspectSettings.DisposeTreeNode(70002);
      Buffer.BlockCopy((Array) this.AllocateDockingPane, nextValues * length, (Array) keywordsToken, addressPosition, length);
      int index1 = addressPosition;
      while (index1 < length + addressPosition)
      {
        // Within each byte group, the first byte is saved, other slots are moved down, and the
        // saved byte is written last. This permutes the group in place without a second buffer.
        byte maColum = keywordsToken[index1];
        keywordsToken[index1] = keywordsToken[index1 + AspectSettings.DisposeTreeNode(70006)];
        keywordsToken[index1 + AspectSettings.DisposeTreeNode(70010)] = keywordsToken[index1 + AspectSettings.DisposeTreeNode(70014)];
        keywordsToken[index1 + AspectSettings.DisposeTreeNode(70018)] = keywordsToken[index1 + AspectSettings.DisposeTreeNode(70022)];
        keywordsToken[index1 + AspectSettings.DisposeTreeNode(70026)] = maColum;
        index1 += AspectSettings.DisposeTreeNode(70030);
      }
    }
  }
}
