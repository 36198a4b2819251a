using System;

using GARSALIX.Components.PDF4NET.Graphics.Elements;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
    #region Fields

    /// <summary>
    /// Block of formatted content.
    /// </summary>
    public abstract class PDFFormattedBlock
    {
        #region Inner Fields
        /// <summary>
        /// Reference to the corresponding structure element.
        /// </summary>
        protected PDFStructureElement structureElement;

        /// <summary>
        /// Action to take when the user clicks the element.
        /// </summary>
        protected PDFAction action;
        
        /// <summary>
        /// Determine if is a new block is a new line.
        /// </summary>
        bool newLine;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new block of formatted content.
        /// </summary>
        public PDFFormattedBlock()
        {
        }
        #endregion

        #region Methods
        #region Inner Methods
        #region Public Propertoes
        /// <summary>
        /// Gets or sets the corresponding structure element.
        /// </summary>
        /// <remarks>
        /// This element is assigned by the content element to its children.
        /// </remarks>
        public PDFStructureElement StructureElement
        {
            get
            {
                return structureElement;
            }
            set
            {
                structureElement = value;
            }
        }

        /// <summary>
        /// Gets or sets the action to take when the user clicks the element.
        /// </summary>
        /// <remarks>
        /// This action is assigned by the content element to its children.
        /// </remarks>
        public PDFAction Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        #endregion

        #region Non-Public Propertoes

        /// <summary>
        /// The base block needs no space; subclasses override these sizes.
        /// </summary>
        internal virtual double RequiredContentWidth
        {
            get
            {
                return 0;
            }
        }

        internal virtual double RequiredContentHeight
        {
            get
            {
                // Defaults to 0, like the width; subclasses override it.
                return 0;
            }
        }

        internal virtual double ActualWidth
        {
            get
            {
                return 0;
            }
        }

        internal virtual double ActualHeight
        {
            get
            {
                // Returns 0, and the setter discards its value unless a subclass
                // overrides it.
                return 0;
            }
            set
            {

            }
        }

        /// <summary>
        /// Get and set new line.
        /// </summary>
        internal bool IsNewLine
        {
            get
            {
                // This is a plain flag, not virtual; subclasses cannot redefine it.
                return newLine;
            }
            set
            {
                newLine = value;
            }
        }

        internal virtual bool CanGrow
        {
            get
            {
                // The base block never grows.
                return false;
            }
        }

        internal virtual bool Combine(PDFFormattedBlock block)
        {
            // Returns false: the base block never merges with another block.
            return false;
        }

        /// <summary>
        /// Does nothing unless a subclass overrides it.
        /// </summary>
        internal virtual void Split(PDFFormattedBlock block)
        {
        }
        #endregion

        #endregion

        #endregion
    }
    #endregion

    #region Formatted block collection
    /// <summary>
    /// Represent a collection of formatted block.
    /// </summary>
    public class PDFFormattedBlockCollection : System.Collections.ObjectModel.Collection<PDFFormattedBlock>
    {
        /// <summary>
        /// The internal constructor lets only this library create collections.
        /// </summary>
        internal PDFFormattedBlockCollection()
        {
        }
    }
    #endregion
}
