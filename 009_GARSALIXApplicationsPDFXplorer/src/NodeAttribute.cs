using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
   /// <summary>
   /// Represents a collection of images.
   /// </summary>
   public class NodeAttribute : ReadOnlyCollection<DriveLayout>
   {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="NodeAttribute" /> class that is a copy of the specified list.
      /// </summary>
      /// <param name="keywordsID">The list to copy.</param>
      internal NodeAttribute(IList<DriveLayout> keywordsID)
         : base(keywordsID)
      {
      }
      #endregion
   }
}
