using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// A PDF group XObject represents a special type of PDF content stream that can be painted as an XObject.
    /// </summary>
    public class PDFGroupXObject
    {

        /// <summary>
        /// Dictionary of group.
        /// </summary>
        protected PDFCosDictionary cosGroup;

        /// <summary>
        /// Initializes a new group with its own dictionary.
        /// </summary>
        internal PDFGroupXObject()
        {
            cosGroup = new PDFCosDictionaryContainer();
            // A new group always carries its Type entry, set once here.
            cosGroup[PDFNames.Type] = (PDFCosObject)PDFNames.Group;
        }


        /// <summary>
        /// Initializes a group from an existing dictionary.
        /// </summary>
        internal PDFGroupXObject(PDFCosDictionary group)
        {
            // The dictionary is wrapped as given, without adding a Type entry, so the contents
            // read from the document stay unchanged.
            cosGroup = group;
        }

        /// <summary>
        /// Gets the underlying dictionary of the group.
        /// </summary>
        internal PDFCosDictionary SortEmulator
        {
            get
            {
                return cosGroup;
            }
        }


        /// <summary>
        /// Method for returning proper instance for pdf group XObject.
        /// </summary>
        /// <param name="group">Plain object from which instance should be returned.</param>
        /// <returns>Returns proper instance of pdf group XObject.</returns>
        internal static PDFGroupXObject FindProject(PDFCosDictionary group)
        {
            PDFGroupXObject obj = null;
            // The subtype is read with an empty default, so a group dictionary lacking the S entry
            // never matches and falls through to a plain group.
            if (group.GetKeyValueAsString(PDFNames.S, "") == TreeNodeStack.SortEmulator(17548))
            {
                // Only this branch yields the transparency subclass; every other subtype keeps the
                // base wrapper over the same dictionary.
                obj = new PDFTransparencyGroup(group);
            }
            else
            {
                obj = new PDFGroupXObject(group);
            }
            return obj;
        }   
    }
}
