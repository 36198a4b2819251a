/*
 * Writes a content-stream operator that names an ActivitySettings entry and can carry a font
 * resource. FreeWindow writes the name, one byte and the base output. Then, if the font was
 * assigned through DetachPartition and a container stream exists, it records the font in nested
 * AddinStack dictionaries. It creates those dictionaries when they are missing.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ResourceStack : ConditionFactory
    {
        private ActivitySettings _dict;
        /// <summary>
        /// notifier is changed only by the DetachPartition setter. The internal constructor stores
        /// the font directly, so it leaves notifier false.
        /// </summary>
        private bool notifier;

        private SymbolOptions _fontResource;

        public ResourceStack() : base((PDFContentStreamOperatorType)AspectSettings.DisposeTreeNode(1435212))
        {
        }

        public ResourceStack(ActivitySettings dict) : base((PDFContentStreamOperatorType)AspectSettings.DisposeTreeNode(1435216))
        {
            _dict = dict;
        }

        internal ResourceStack(ActivitySettings dict, SymbolOptions fontResource) : this(dict)
        {
            _fontResource = fontResource;
        }

        public ActivitySettings ResolveAction
        {
            get { return _dict; }
            set
            {
                if(value == null)
                    throw new ArgumentNullException("_name can not be null!");
                this._dict = value;
            }
        }

        public SymbolOptions DetachPartition
        {
            get { return _fontResource; }
            set
            {
                // notifier is set from whether the new value compares == to the current one,
                // checked against a lookup flag. The field is replaced afterwards, so the
                // comparison sees the old value.
                notifier = (value == _fontResource ? 1 : 0) == AspectSettings.DisposeTreeNode(1435200);
                this._fontResource = value;
            }
        }

        internal override void FreeWindow(Stream outputdDocument)
        {
            // With no ActivitySettings nothing is written at all, including the base operator
            // output.
            if(_dict != null)
            {
                ClientInvoker.ShowBuilder(outputdDocument, _dict.CheckOutline);
                outputdDocument.WriteByte((byte)AspectSettings.DisposeTreeNode(1435204));
                base.FreeWindow(outputdDocument);
                if(notifier && _fontResource != null && DisconnectStream != null)
                {
                    // Gets or creates the resource dictionary under ConfigDictionary.idCollection
                    // in the container, then does the same for the font dictionary under
                    // ConfigDictionary.captionEnabled.
                    AddinStack resourceDict = DisconnectStream.PublishOutline[ConfigDictionary.idCollection] as AddinStack;
                    if(resourceDict == null)
                    {
                        resourceDict = new AddinStack();
                        DisconnectStream.PublishOutline[ConfigDictionary.idCollection] = resourceDict;
                    }
                    AddinStack resolvedFonts = resourceDict[ConfigDictionary.captionEnabled] as AddinStack;
                    if(resolvedFonts == null)
                    {
                        resolvedFonts = new AddinStack();
                        resourceDict[ConfigDictionary.captionEnabled] = resolvedFonts;
                    }
                    // The entry is keyed by the ActivitySettings object and holds the font's
                    // SortPage value.
                    resolvedFonts[_dict] = _fontResource.SortPage;
                }
            }
        }
    }
}
