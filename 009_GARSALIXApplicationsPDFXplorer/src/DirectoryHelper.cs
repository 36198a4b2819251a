/*
 * Groups a list of FileToken objects and treats them as one unit. Its text is their joined text,
 * and its measure is the sum of their CheckBookmark values. PublishReference splits the group at a
 * measure budget and passes the split of the token that crosses the budget to
 * FileToken.PublishReference.
 */
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class DirectoryHelper : AspectHelper
	{
		private List<FileToken> tokenCollection;

    #region Constructors
    internal DirectoryHelper()
		{
		  tokenCollection = new List<FileToken>();
    }
    #endregion
    
    internal List<FileToken> OpenStream
    {
      get { return tokenCollection; }
    }

    /// <summary>
    /// Joins each token's text in list order. An empty list gives "".
    /// </summary>
    internal string SelectResource
    {
      get
      {
        string result = "";
        if (tokenCollection.Count == 1) 
        {
          result = tokenCollection[0].SelectResource;
        }
	      else 
        {
          for (int i = 0; i < tokenCollection.Count; i++)
            result += tokenCollection[i].SelectResource;
        }

        return result;
      }
    }
    
    internal override double CheckBookmark
    {
      get 
      {
        double elem = 0.0;
        for (int i = 0; i < tokenCollection.Count; i++)
        {
          elem += tokenCollection[i].CheckBookmark;
        }
        return elem;
      }
    }

    /// <summary>
    /// Returns one or two helpers. Example: tokens measuring 4, 5 and 6 with elem 12. The first two
    /// fit (offset 9), and the third is split with budget 3. A token that comes back whole goes
    /// into the first helper, so that helper can exceed elem.
    /// </summary>
    internal DirectoryHelper[] PublishReference(double elem)
    {
      DirectoryHelper newToken = new DirectoryHelper();
      DirectoryHelper newToken2 = new DirectoryHelper();

      int i = 0;
      double sizeOffset = 0.0;

      int count = tokenCollection.Count;

      while (i < count && sizeOffset + tokenCollection[i].CheckBookmark <= elem) 
      {
        newToken.OpenStream.Add(tokenCollection[i]);
        sizeOffset += tokenCollection[i].CheckBookmark;
        i++;
      }

      if (i < count) 
      {
        FileToken[] results = tokenCollection[i].PublishReference(elem - sizeOffset);
        if (results[0] != null)
          newToken.OpenStream.Add(results[0]);

        if (results.Length > 1) 
          newToken2.OpenStream.Add(results[1]);

        i++;
      }

      while (i < count) 
      {
        newToken2.OpenStream.Add(tokenCollection[i]);
        i++;
      }

      // The second helper is returned only when it received at least one token.
      if (newToken2.OpenStream.Count > 0) 
      {
        return new DirectoryHelper[] {newToken, newToken2};
      }
      else
      {
        return new DirectoryHelper[] {newToken};
      }
    }

		public override string ToString()
		{
		  return SelectResource;
		}
	}
}
