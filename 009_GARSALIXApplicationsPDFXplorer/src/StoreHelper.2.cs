/*
 * Computes a bounding rectangle over the points held in an EditorTable's UnregisterForm entries,
 * counts those points, and maps a rectangle's corners through the wrapperSet field's SelectNode.
 * ClearPage and SortToolbar walk the same nested structure and skip entries whose DetachSolution
 * array is null, while CheckMenuItem depends on the wrapperSet field being set before it is
 * called.
 */
using DevExpress.XtraEditors;
namespace GARSALIX.Applications.PDFXplorer {
   public class StoreHelper : XtraUserControl {
      /// <summary>
      /// Supplies SelectNode for CheckMenuItem; if it is null, that method throws a
      /// NullReferenceException.
      /// </summary>
      private DialogFactory wrapperSet;
      private OptionsCollection ClearPage(EditorTable wrapperSet) {
         OptionsCollection retVal = new OptionsCollection();
         double xMin = FileStream.AllocateMenu(2432980);
         double yMin = FileStream.AllocateMenu(2432988);
         double xMax = FileStream.AllocateMenu(2432996);
         double yMax = FileStream.AllocateMenu(2433004);
         // When the entry count matches the loaded value, all four bounds collapse to one
         // coordinate, giving a rectangle with zero width and height.
         if (wrapperSet.UnregisterForm.Count == FileStream.ProcessOutline(2433012)) {
            double coordinate = FileStream.AllocateMenu(2433016);
            yMax = coordinate;
            xMax = coordinate;
            yMin = coordinate;
            xMin = coordinate;
         }
         else {
            for (int i = FileStream.ProcessOutline(2433024); i < wrapperSet.UnregisterForm.Count; i += FileStream.ProcessOutline(2433036)) {
               EditorAttribute[] wasModified = wrapperSet.UnregisterForm[i].DetachSolution;
               if (wasModified != null) {
                  for (int j = FileStream.ProcessOutline(2433028); j < wasModified.Length; j += FileStream.ProcessOutline(2433032)) {
                     // ProcessOutline is tracked as the horizontal coordinate and DetachSolution
                     // as the vertical one, and each point can move any of the four bounds
                     // independently.
                     if (xMin > wasModified[j].ProcessOutline) {
                        xMin = wasModified[j].ProcessOutline;
                     }
                     if (yMin > wasModified[j].DetachSolution) {
                        yMin = wasModified[j].DetachSolution;
                     }
                     if (xMax < wasModified[j].ProcessOutline) {
                        xMax = wasModified[j].ProcessOutline;
                     }
                     if (yMax < wasModified[j].DetachSolution) {
                        yMax = wasModified[j].DetachSolution;
                     }
                  }
               }
            }
         }
         if (wrapperSet.PrintNode != null) {
            // Each side is pushed outward by a share of PrintNode.AddPage, so the box only grows
            // when PrintNode is present.
            xMin -= wrapperSet.PrintNode.AddPage / FileStream.AllocateMenu(2433040);
            yMin -= wrapperSet.PrintNode.AddPage / FileStream.AllocateMenu(2433048);
            xMax += wrapperSet.PrintNode.AddPage / FileStream.AllocateMenu(2433056);
            yMax += wrapperSet.PrintNode.AddPage / FileStream.AllocateMenu(2433064);
         }
         // Turns the bounds into an origin plus a size: for example, xMin 1 and xMax 4 give a
         // width of 3.
         return new OptionsCollection(xMin, yMin, xMax - xMin, yMax - yMin);
      }
      private int SortToolbar(EditorTable wrapperSet) {
         int stub = FileStream.ProcessOutline(2433072);
         for (int i = FileStream.ProcessOutline(2433076); i < wrapperSet.UnregisterForm.Count; i += FileStream.ProcessOutline(2433080)) {
            EditorAttribute[] wasModified = wrapperSet.UnregisterForm[i].DetachSolution;
            if (wasModified != null) {
               // Entries whose array is null add nothing, so they never change the total.
               stub += wasModified.Length;
            }
         }
         return stub;
      }
      private DiskQueue CheckMenuItem(OptionsCollection wrapperSet) {
         EditorAttribute ptTopLeft = this.wrapperSet.SelectNode(new EditorAttribute(wrapperSet.AllocateStub, wrapperSet.AllocateMenu));
         // The bottom-right corner is the origin plus GenerateLine and ReplaceFunction, mapped
         // separately so each corner keeps its own SelectNode result.
         EditorAttribute ptBottomRight = this.wrapperSet.SelectNode(new EditorAttribute(wrapperSet.AllocateStub + wrapperSet.GenerateLine, wrapperSet.AllocateMenu + wrapperSet.ReplaceFunction));
         return new DiskQueue(ptTopLeft.ProcessOutline, ptTopLeft.DetachSolution, ptBottomRight.ProcessOutline, ptBottomRight.DetachSolution);
      }
   }
}
