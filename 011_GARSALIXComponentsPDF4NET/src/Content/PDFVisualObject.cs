/*
 * Base for every item found in a content stream, plus a read-only list type for such items. It
 * keeps the owning container, the object kind, the current transformation matrix, the graphics
 * state, the marked-content identifier and the optional content group, all assigned after
 * construction by subclasses or internal setters. DisplayBounds returns an empty rectangle unless
 * a subclass overrides it. StructureElement resolves, on demand, the logical structure element
 * tied to the object's marked content.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Content
{
    public abstract class PDFVisualObject
    {
        protected PDFContentStreamContainer owner;
        /// <summary>
        /// Object kind, assigned by derived-class constructors; it stays at the enum's default
        /// value where none is assigned.
        /// </summary>
        protected PDFVisualObjectType type;
        PDFMatrix ctm;
        PDFVisualObjectGraphicsState graphicsState;

        int markedContentIdentifier;
        PDFStructureElement structureElement;

        PDFOptionalContentGroup optionalContentGroup;

        internal PDFVisualObject(PDFContentStreamContainer owner)
        {
            this.owner = owner;

            // -1 means there is no marked-content identifier; StructureElement uses only values
            // from zero up as an array index.
            markedContentIdentifier = -1;
        }


        public PDFVisualObjectType Type
        {
            get
            {
                return type;
            }
        }

        public PDFMatrix CTM
        {
            get
            {
                return ctm;
            }
            internal set
            {
                ctm = value;
            }
        }

        public virtual PDFDisplayRectangle DisplayBounds
        {
            get
            {
                return new PDFDisplayRectangle();
            }
        }

        public PDFVisualObjectGraphicsState GraphicsState
        {
            get
            {
                return graphicsState;
            }
            internal set
            {
                graphicsState = value;
            }
        }

        public int MarkedContentIdentifier
        {
            get
            {
                return markedContentIdentifier;
            }
            internal set
            {
                markedContentIdentifier = value;
            }
        }

        public PDFStructureElement StructureElement
        {
            get
            {
                // The result is cached only once found; while it stays null, every read repeats
                // the lookup.
                if (structureElement == null)
                {
                    // gets the outer-most content stream container (page or form Xobject)
                    PDFContentStreamContainer container = owner;
                    // Follows RebuildSolution links until one is null and takes the last container
                    // reached as the root.
                    while (container.RebuildSolution != null)
                        container = container.RebuildSolution;

                    // Assumes the root is a PDFPage. Any other root gives null here, and no
                    // structure element is looked up.
                    PDFPage page = container as PDFPage;

                    PDFStructureTree structureTree = page != null ? page.Document.StructureTree : null;

                    if (structureTree != null)
                    {
                        // The id comes from the immediate owner rather than the root, and -1 skips
                        // the lookup.
                        int id = owner.FreeStream;

                        MethodEventArgs retrieveStructureElementEventArgs = structureTree.CleanProcess;

                        if (retrieveStructureElementEventArgs != null && (id != -1))
                        {
                            PDFCosObject obj = retrieveStructureElementEventArgs.SaveConfig(id);

                            PDFCosDictionary structElemDict = obj as PDFCosDictionary;
                            PDFCosArray structElemArray = obj as PDFCosArray;

                            // the structure element dictionary is probably inside an array in the MCID position
                            if (structElemArray != null)
                            {
                                // When the lookup returns an array, the MCID indexes into it, so
                                // MCID 2 in a 5-entry array uses entry 2. An identifier outside 0
                                // to Length-1 leaves the dictionary null, so no element is found.
                                if (markedContentIdentifier >= 0 && markedContentIdentifier < structElemArray.Length)
                                {
                                    structElemDict = structElemArray[markedContentIdentifier] as PDFCosDictionary;
                                }
                            }

                            if (structElemDict != null)
                            {
                                // A dictionary not present in PublishDomain yields no element.
                                page.Document.PublishDomain.TryGetValue(structElemDict, out structureElement);
                            }
                        }

                    }
                }
                return structureElement;
            }
        }

        public PDFOptionalContentGroup OptionalContentGroup
        {
            get
            {
                return optionalContentGroup;
            }
            internal set
            {
                optionalContentGroup = value;
            }
        }
    }

    /// <summary>
    /// Read-only list of visual objects that wraps the given list rather than copying it.
    /// </summary>
    public class PDFVisualObjectCollection : ReadOnlyCollection<PDFVisualObject>
    {
        internal PDFVisualObjectCollection(IList<PDFVisualObject> list)
            : base(list)
        {
        }
    }
}
