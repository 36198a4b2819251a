/*
 * Runs resource merging on either a PDFFixedDocument or a PDFFileEx, depending on which
 * constructor built the optimizer. Only one of the two fields is set. Each Merge method checks the
 * document first and otherwise passes the file's SearchAssembly to its helper: AssistantDictionary
 * for fonts, MethodService for images, AssemblyTree for colorspaces and ActivityDictionary for
 * graphics states.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;
using System;

namespace GARSALIX.Components.PDF4NET.Core
{
    public class PDFResourceOptimizer
    {
        private PDFFixedDocument document;
        private PDFFileEx pdfFile;
        public PDFResourceOptimizer(PDFFixedDocument document)
        {
            // Null arguments are rejected here and in the other constructor, so whichever field is
            // set is never null.
            if (document == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(409345));
            }
            this.document = document;
        }
        public PDFResourceOptimizer(PDFFileEx @file)
        {
            if (@file == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(409362));
            }
            this.pdfFile = @file;
        }
        public void MergeFonts()
        {
            if (this.document != null)
            {
                AssistantDictionary.ShowPane(this.document);
                return;
            }
            AssistantDictionary.ShowPane(this.pdfFile.SearchAssembly);
        }
        public void MergeImages()
        {
            if (this.document != null)
            {
                MethodService.ShowPane(this.document);
                return;
            }
            MethodService.ShowPane(this.pdfFile.SearchAssembly);
        }
        public void MergeColorspaces()
        {
            if (this.document != null)
            {
                AssemblyTree.ShowPane(this.document);
                return;
            }
            AssemblyTree.ShowPane(this.pdfFile.SearchAssembly);
        }
        public void MergeGraphicsStates()
        {
            if (this.document != null)
            {
                ActivityDictionary.ShowPane(this.document);
                return;
            }
            ActivityDictionary.ShowPane(this.pdfFile.SearchAssembly);
        }
    }
}
