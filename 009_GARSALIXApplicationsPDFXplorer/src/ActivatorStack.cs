/*
 * Wraps a TreeNodeAttribute together with an int array and two flags, all exposed as read/write
 * properties hidden from editor browsing. The constructor fills the array and the first flag only
 * when the wrapped object is a PluginDictionary, copying its UpdateDirectory value and its
 * ClosePage.HideBitmap array; for any other object they stay null and false. The second flag is
 * always set from a lookup in AspectSettings, whatever type was passed.
 */
namespace GARSALIX.Applications.PDFXplorer {
   using System.ComponentModel;
   
   [EditorBrowsable(EditorBrowsableState.Never)]
   public class ActivatorStack {
      private TreeNodeAttribute nextValues;
      private int[] keywordsToken;
      private bool addressPosition;
      private bool outputCache;
      [EditorBrowsable(EditorBrowsableState.Never)]
      public ActivatorStack(TreeNodeAttribute nextValues) {
         this.nextValues = nextValues;
         // Casting through object lets the as-test compile against any runtime type; a
         // non-matching or null argument yields null and the copy is skipped.
         PluginDictionary pluginDictionary = (object)nextValues as PluginDictionary;
         if (pluginDictionary != null) {
            this.addressPosition = pluginDictionary.UpdateDirectory;
            this.keywordsToken = pluginDictionary.ClosePage.HideBitmap;
         }
         
         this.outputCache = AspectSettings.DisposeTreeNode(86903) != 0;
      }
      
      [EditorBrowsable(EditorBrowsableState.Never)]
      public TreeNodeAttribute DetachView {
         get {
            return this.nextValues;
         }
         
         set {
            if (value == null) {
               throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(347683));
            }
             
            this.nextValues = value;
         }
      }
      
      [EditorBrowsable(EditorBrowsableState.Never)]
      public int[] AllocateQueue {
         get {
            return this.keywordsToken;
         }
         
         set {
            // Stores the caller's array reference, not a copy.
            this.keywordsToken = value;
         }
      }
      
      [EditorBrowsable(EditorBrowsableState.Never)]
      public bool GenerateOutline {
         get {
            return this.addressPosition;
         }
         
         set {
            this.addressPosition = value;
         }
      }
      
      [EditorBrowsable(EditorBrowsableState.Never)]
      public bool PublishPciture {
         get {
            return this.outputCache;
         }
         
         set {
            this.outputCache = value;
         }
      }
   }
}
