/*
 * Holds a run of text with a renderer (tokenFormat) that measures and writes it, plus optional
 * sub-tokens and lists of parent and child tokens whose measures are added to its own.
 * CheckBookmark gives the total measure, which DirectoryHelper and this class use when splitting.
 * PublishReference cuts the text character by character at a measure budget, LoadConnection breaks
 * it at spaces and hyphens, and JoinStub followed by FormatTextFile merges a neighbour into this
 * token. New pieces are built with the copy constructor, which shares the renderer and attribute
 * objects. DisableOutline writes the token as RTF to a stream.
 */
using UnicodeStatus = GARSALIX.Applications.PDFXplorer.AssemblyDictionary;
using LanguageBuilder = GARSALIX.Applications.PDFXplorer.NodeQueue;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;

namespace GARSALIX.Applications.PDFXplorer
{
	public class FileToken : AspectHelper
	{
    #region member data

    private double statusCode;
		
    /// <summary>
    /// If not null, contains all sub-tokens for the current token
    /// </summary>
    private List<NodeSettings> subTokenList;
    protected string tokenName;
    private OptionsTree tokenFormat;
    private PathLoader tokenType;
    private PathLoader tokenClass;
    private double creationCode;
    /// <summary>
    /// Parent and child lists feed NavigateAssembly and AllocateNode. They are concatenated on join
    /// and moved to the last piece by LoadConnection.
    /// </summary>
    private List<FileToken> parentCollection;
    private List<FileToken> childCollection;
     
    #endregion

    #region Constructors
    public FileToken() : this("")
    {
    }

    public FileToken(string tokenName) 
    {
      this.tokenName = tokenName ?? "";
      // Without an explicit renderer, a FileDesigner is built from values fetched through
      // QueueHelper. tokenClass stays null here.
      tokenFormat = new FileDesigner((IconSite) QueueHelper.SearchFile(1656942), QueueHelper.ToggleAssistant(1656946));
      tokenType = new PathLoader((MethodSerializer) ConditionContext.AttachProcess);
      parentCollection = new List<FileToken>();
      childCollection = new List<FileToken>();
    }

    public FileToken(string tokenName, OptionsTree tokenFormat)
    {
      this.tokenName = tokenName ?? "";
      this.tokenFormat = tokenFormat;
      tokenType = new PathLoader((MethodSerializer) ConditionContext.AttachProcess);
      parentCollection = new List<FileToken>();
      childCollection = new List<FileToken>();
    }

    /// <summary>
    /// Shares the source's renderer, attribute objects and flags by reference; only the parent and
    /// child lists are new, and they hold the same tokens. String.Clone returns the same instance.
    /// </summary>
    internal FileToken(FileToken source)
    {
      tokenName = (string) source.SelectResource.Clone();
      tokenFormat = source.GenerateRegistry;
      tokenType = source.DisconnectBitmap;
      tokenClass = source.CheckDialog;
      creationCode = source.creationCode;
      windowAvailable = source.BuildDevice;
      BatchBuildToolbar = source.BatchBuildToolbar;
      parentCollection = new List<FileToken>();
      parentCollection.AddRange(source.DeleteEditor);
      childCollection = new List<FileToken>();
      childCollection.AddRange(source.CopyProcess);
    }
    #endregion

    #region Public Virtual properties
    
    /// <summary>
    /// Rendered elem of the object
    /// </summary>
    internal override double AttachView
    {
      get
      {
        // Falls back to a QueueHelper value when no renderer is set.
        return tokenFormat != null
                 ? tokenFormat.SaveComponent
                 : QueueHelper.ToggleAssistant(1656410);
      }
    }

    /// <summary>
    /// Rendered elem of the object
    /// </summary>
    internal override double ExitProject
    {
      get
      {
        return tokenFormat != null
                 ? tokenFormat.IncreaseForm
                 : QueueHelper.ToggleAssistant(1656418);
      }
    }

    /// <summary>
    /// Main elem (including content elem and maybe left/right bearing)
    /// </summary>
    internal override double CheckBookmark
    {
      get
      {
        double elem = 0.0;

        // The token's own measure comes from the renderer measuring the whole text. When
        // sub-tokens exist, it is instead the sum of their LoadOutline values, skipping Deemphasis
        // ones.
        if (subTokenList == null) 
        {
          if (tokenFormat != null && tokenName != null)
          {
            elem = tokenFormat.DisconnectBitmap(tokenName);
          }
        }
        else
        {
          for (int i = 0; i < subTokenList.Count; i++)
          {
            if (subTokenList[i].AttachView != UnicodeStatus.Deemphasis)
            {
              elem += subTokenList[i].LoadOutline();
            }
          }
        }

        // Parents and children add only the larger of their two sums: parents 8 and children 5 add
        // 8. Each parent's and child's CheckBookmark includes its own parents and children, so the
        // total recurses.
        elem += Math.Max(NavigateAssembly, AllocateNode);
        return elem;
      }
    }

    /// <summary>
    /// Elem of the backbone (the sum of the elem of all backbone tokens)
    /// </summary>
    internal double NavigateAssembly
    {
      get
      {
        double elem = 0.0;

        for (int i = 0; i < parentCollection.Count; ++i)
        {
          elem += parentCollection[i].CheckBookmark;
        }

        return elem;
      }
    }

    /// <summary>
    /// Unchecked device of all unconnnected backbone tokens
    /// </summary>
    internal double UncheckTextFile
    {
      get
      {
        double maxDevice = 0.0;

        for (int i = 0; i < parentCollection.Count; ++i)
        {
          maxDevice = Math.Max(parentCollection[i].ExitProject, maxDevice);
        }

        // This token's ExitProject minus a QueueHelper factor times the largest parent
        // ExitProject. With no parents nothing is subtracted.
        return ExitProject - QueueHelper.ToggleAssistant(1656486)*maxDevice;
      }
    }

    /// <summary>
    /// Elem of the children (the sum of the elem of all children tokens)
    /// </summary>
    internal double AllocateNode
    {
      get
      {
        double elem = 0.0;

        for (int i = 0; i < childCollection.Count; ++i)
        {
          elem += childCollection[i].CheckBookmark;
        }

        return elem;
      }
    }

    /// <summary>
    /// Unchecked device of all unconnnected children tokens
    /// </summary>
    internal double EnableWindow
    {
      get
      {
        double maxDevice = 0.0;

        for (int i = 0; i < childCollection.Count; ++i)
        {
          maxDevice = Math.Max(childCollection[i].ExitProject, maxDevice);
        }

        // Unlike UncheckTextFile, this is only the scaled maximum over children, with no offset
        // from this token's ExitProject. It is zero with no children.
        return QueueHelper.ToggleAssistant(1656526)*maxDevice;
      }
    }

    #endregion

    #region Public Virtual accessor

    /// <summary>
    /// Gets and sets the offset for ascent coord where the token should start to render
    /// </summary>
    internal override double ResolvePane
    {
      get { return statusCode; }
      set { statusCode = value; }
    }

    /// <summary>
    /// Check whether the token contains white space
    /// </summary>
    internal override bool OpenOutline
    {
      get
      {
        // Returns true at the first whitespace character; an empty text gives false.
        for (int i = 0; i < tokenName.Length; i++)
        {
          if (char.IsWhiteSpace(tokenName[i])) return true;
        }

        return false;
      }
    }

    #endregion

    #region property: SubTokenList
    internal List<NodeSettings> SearchLine
    {
      get { return subTokenList; }
      set { subTokenList = value; }
    }
    #endregion

    #region Public properties 
    #region property: Text
    /// <summary>
    /// Content of the token
    /// </summary>
    public string SelectResource
    {
      get { return tokenName; }
      // Null is stored as "", keeping tokenName non-null for the string operations below.
      set { tokenName = value ?? ""; }
    }
    #endregion

    #region property: Renderer
    /// <summary>
    /// Renderer that provide elem info for the token
    /// </summary>
    public OptionsTree GenerateRegistry
    {
      get { return tokenFormat; }
      set
      {
        // A null renderer is rejected with ArgumentNullException.
        if (value == null)
        {
          throw new ArgumentNullException(LineManager.ExtractControl(424541));
        }
        tokenFormat = value;
      }
    }
    #endregion

    #region property: RawContent
    /// <summary>
    /// Raw content of the token
    /// </summary>
    public PathLoader DisconnectBitmap
    {
      get { return tokenType; }
      set { tokenType = value; }
    }
    #endregion

    #region property: SharedAttributes
    public PathLoader CheckDialog
    {
      get { return tokenClass; }
      set { tokenClass = value; }
    }
    #endregion

    #region property: CreationScore
    public double ExitDevice
    {
      get { return creationCode; }
      set { creationCode = value; }
    }
    #endregion

    #region property: ParentCollection
    public List<FileToken> DeleteEditor
    {
      get { return parentCollection; }
    }
    #endregion

    #region property: ChildCollection
    public List<FileToken> CopyProcess
    {
      get { return childCollection; }
    }
    #endregion

    #endregion

    public override string ToString()
    {
      return tokenName;
    }

    /// <summary>
    /// Copies the shared state, keeps only the given substring and empties the parent and child
    /// lists. Substring throws ArgumentOutOfRangeException if the range falls outside the text.
    /// </summary>
    internal virtual FileToken SortEmulator(int startIndex, int length)
    {
      FileToken result = new FileToken(this);
      result.SelectResource = SelectResource.Substring(startIndex, length);
      result.DeleteEditor.Clear();
      result.CopyProcess.Clear();
      return result;
    }

    /// <summary>
    /// Breaks the specified elem of tokens
    /// </summary>
    /// <param name="elem"></param>
    /// <returns></returns>
    internal virtual FileToken[] PublishReference(double elem)
    {
      FileToken[] tokenArray = null;
      double sizeOffset = 0.0;

      // Only tokens without sub-tokens and with a renderer are split; all others come back whole.
      if (subTokenList == null)
      {
        if (tokenFormat != null && tokenName != null)
        {
          int i = 0;

          // Measures one character at a time and stops at the first one that would push the
          // running total past elem. Example: characters of measure 5, elem 12, text "abcd". "a"
          // and "b" fit (total 10), and "c" would make 15, so i is 2 and the halves are "ab" and
          // "cd".
          for (; i < tokenName.Length; i++)
          {
            double groupSize = tokenFormat.DisconnectBitmap(tokenName[i].ToString());
            if (sizeOffset + groupSize > elem)
            {
              break;
            }

            sizeOffset += groupSize;
          }

          if (i < tokenName.Length)
          {
            // The first half loses the parent and child tokens, while the second keeps the
            // source's lists. When i is 0 the first half has empty text.
            FileToken firstHalfToken = new FileToken(this);
            firstHalfToken.SelectResource = SelectResource.Substring(0, i);
            firstHalfToken.DeleteEditor.Clear();
            firstHalfToken.CopyProcess.Clear();
      
            FileToken secondHalfToken = new FileToken(this);
            secondHalfToken.SelectResource = SelectResource.Substring(i);
      
            tokenArray = new FileToken[] {firstHalfToken, secondHalfToken};
          }
          else
          {
            // The whole text fits, so the token itself is returned, not a copy.
            tokenArray = new FileToken[] {this};
          }
        }
      }
      
      if (tokenArray == null)
        tokenArray = new FileToken[] {this};

      return tokenArray;
    }

    internal void DisableAddin(char[] charArray)
    {
      // Trims leading characters from the text and asks the first sub-token to trim the same set.
      tokenName = tokenName.TrimStart(charArray);
      if (subTokenList != null && subTokenList.Count > 0)
      {
        subTokenList[0].DeleteDomain(charArray);
      }
    }

    internal void UncheckDevice(char[] charArray)
    {
      tokenName = tokenName.TrimEnd(charArray);
      if (subTokenList != null && subTokenList.Count > 0)
      {
        // After trimming the text's end, pops sub-tokens from the end while their ExitProject flag
        // is true, stopping at the first false one.
        while (subTokenList.Count > 0)
        {
          if (subTokenList[subTokenList.Count - 1].ExitProject)
          {
            subTokenList.RemoveAt(subTokenList.Count - 1);
          }
          else
          {
            break;
          }
        }
      }
    }

    internal void ToggleMenu(NodeQueue replaceType)
    {
      if (subTokenList != null)
      {
        // Only CRange rebuilds the text; other values leave the token unchanged.
        if (replaceType == NodeQueue.CRange)
        {
          List<string> groupList = new List<string>();
          NodeSettings groupStyle = null;
          int index = 0;
          // Walks the sub-tokens from last to first and collects their ResolvePane strings. A
          // non-CDocument sub-token whose later neighbour is CDocument is inserted at the
          // remembered index; all others are appended, and the non-CDocument ones among them
          // update index. Example with kinds X1, X2, D: D gives [D], X2 is inserted at 0 giving
          // [X2, D], and X1 is appended giving [X2, D, X1].
          for (int i = subTokenList.Count - 1; i >= 0; --i)
          {
            if (subTokenList[i].CheckBookmark == LanguageBuilder.CDocument)
            {
              groupList.Add(subTokenList[i].ResolvePane);
            }
            else
            {
              if (groupStyle == null || groupStyle.CheckBookmark != LanguageBuilder.CDocument)
              {
                groupList.Add(subTokenList[i].ResolvePane);
                index = groupList.Count - 1;
              }
              else
              {
                groupList.Insert(index, subTokenList[i].ResolvePane);
              }
            }
            groupStyle = subTokenList[i];
          }

          StringBuilder sb = new StringBuilder();
          for (int i = 0; i < groupList.Count; ++i)
          {
            sb.Append(groupList[i]);
          }

          // Replaces the text with the joined strings; the sub-tokens are kept unchanged.
          this.tokenName = sb.ToString();
        }
      }
    }

    internal List<FileToken> LoadConnection(NodeQueue replaceType)
    {
      List<FileToken> ret = new List<FileToken>();
      FileToken token = null;
      int startindex = 0;
      int endindex = -1;
      // Removes one ExtractControl string and replaces another before breaking. The temporary copy
      // carries this text with empty parent and child lists.
      string text = tokenName.Replace(LineManager.ExtractControl(408223), "");
      text = text.Replace(LineManager.ExtractControl(348152), LineManager.ExtractControl(1317));

      // following is a temporary token (before using some advanced line breaking algorithm)
      FileToken tempToken = SortEmulator(0, this.SelectResource.Length);
      tempToken.SelectResource = text;

      char[] spaceChars = new char[] {' ', '-'};

      // Each pass cuts one piece that ends with its run of spaces, or with a hyphen, including a
      // hyphen right after spaces. The loop ends once no separator remains and endindex is set
      // equal to startindex. Example: "ab cd-ef" gives "ab ", "cd-" and "ef".
      while (startindex != endindex)
      {
        endindex = text.IndexOfAny(spaceChars, startindex);
        if (endindex == -1)
        {
          token = tempToken.SortEmulator(startindex, text.Length - startindex);
          endindex = startindex;
        }
        else
        {
          // Include all spaces
          while (endindex < text.Length && text[endindex] == ' ')
            ++endindex;

          if (endindex == text.Length || text[endindex] != '-')
            --endindex;

          token = tempToken.SortEmulator(startindex, endindex - startindex + 1);
          startindex = endindex + 1;
        }

        // Empty pieces, such as the one after a trailing space, are skipped, so an empty text
        // returns an empty list.
        if (token.SelectResource.Length > 0) 
          ret.Add(token);
      }

      // All parent and child tokens go to the last piece only.
      if (ret.Count > 0) 
      {
        for (int i = 0; i < parentCollection.Count; ++i) 
        {
          ret[ret.Count - 1].DeleteEditor.Add(parentCollection[i]);
        }

        for (int i = 0; i < childCollection.Count; ++i) 
        {
          ret[ret.Count - 1].CopyProcess.Add(childCollection[i]);
        }
      }

      return ret;
    }

    /// <summary>
    /// Check if couldJoin with rhs token
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    internal override bool JoinStub(AspectHelper other)
    {
      // ret starts true only when other is a FileToken, so the last clause then requires both
      // tokens to have empty parent and child lists.
      bool ret = !((other as FileToken) == null);
      FileToken realRhs = other as FileToken;
      if (realRhs != null) 
      {
        // The renderer, raw content, shared attributes and windowAvailable must all match under
        // ==.
        ret = tokenFormat == realRhs.GenerateRegistry &&
          tokenType == realRhs.DisconnectBitmap && tokenClass == realRhs.CheckDialog &&
          windowAvailable == realRhs.BuildDevice &&
          (!ret || (parentCollection.Count == 0 && childCollection.Count == 0 && realRhs.parentCollection.Count == 0 && realRhs.childCollection.Count == 0));
      }

      // An AddinSite is refused whatever the checks above gave.
      if (other is AddinSite) 
      {
        ret = false;
      }

      return ret;
    }

    /// <summary>
    /// Join with rhs token, make sure you have checked couldJoin before call me
    /// </summary>
    /// <param name="other"></param>
    internal override void FormatTextFile(AspectHelper other)
    {
      // Arguments that are not a FileToken are ignored.
      FileToken realRhs = other as FileToken;
      if (realRhs != null)
      {
        // Sub-tokens are merged only when both sides have lists. If this token has none, the
        // other's are dropped while its text is still appended.
        if (subTokenList != null && realRhs.SearchLine != null) 
        {
          subTokenList.AddRange(realRhs.SearchLine);
        }

        tokenName += realRhs.SelectResource;
        
        parentCollection.AddRange(realRhs.parentCollection);
        childCollection.AddRange(realRhs.childCollection);
      }
    }

    #region Output - RTF
    internal override bool DisableOutline(Stream sw, byte[] rtfRender, byte[] rtfCJKRender, double rtfFontSize)
    {
      // Without sub-tokens, the renderer produces the RTF bytes for the whole text, using the
      // size-aware call only when rtfFontSize is positive.
      if (subTokenList == null) 
      {
        byte[] bytes;
        if (rtfFontSize > 0.0) 
        {
          bytes = tokenFormat.EnableWindow(tokenName, rtfFontSize, tokenFormat.SearchLine);
        } 
        else 
        {
          bytes = tokenFormat.AllocateNode(tokenName, tokenFormat.SearchLine);
        }
        ClientHelper.TestCondition(sw, bytes);

        return true;
      }
      else 
      {
        double rtfDeca = 0.0;

        int i;
        int x = 0;
        int y = subTokenList.Count - 1;

        // First pass: calculate rtfDeca
        if (rtfFontSize > 0.0) 
        {
          // Counts the sub-tokens whose ExitProject is true and sums the measures of all
          // non-Deemphasis ones. Example: rtfFontSize 100, total 70 and three flagged gives
          // rtfDeca 10. rtfFontSize is then zeroed so sub-tokens are written without it; with no
          // flagged sub-token it passes through unchanged.
          int actualLevel = 0;
          double totalElem = 0.0;

          for (i = x; i <= y; i++) 
          {
            if (subTokenList[i].AttachView == UnicodeStatus.Deemphasis) continue;

            if (subTokenList[i].ExitProject) actualLevel++;
            totalElem += subTokenList[i].LoadOutline();
          }

          if (actualLevel > 0) 
          {
            rtfDeca = (rtfFontSize - totalElem) / actualLevel;
            rtfFontSize = 0;
          }
        }

        bool tokenIsNotDeemphasized;
        // After each sub-token whose write returns true, its measure is written through
        // DisposeDockingPane. After each flagged one, the rtfDeca gap is written when it is
        // positive.
        for (i = x; i <= y; i++) 
        {
          if (subTokenList[i].AttachView == UnicodeStatus.Deemphasis) continue;

          tokenIsNotDeemphasized = subTokenList[i].IncreaseXmlFile(sw, rtfRender, rtfCJKRender, rtfFontSize);
          if (tokenIsNotDeemphasized) 
          {
            ClientHelper.DisposeDockingPane(sw, subTokenList[i].LoadOutline(), 11.5);
          }

          if (subTokenList[i].ExitProject && rtfDeca > 0) 
          {
            ClientHelper.DisposeDockingPane(sw, rtfDeca, 11.5);
          }
        }
      
        // Both branches return true.
        return true;
      }
    }
    #endregion
	}
}
