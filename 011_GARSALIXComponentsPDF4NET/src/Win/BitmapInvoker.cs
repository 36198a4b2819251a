using System;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>The media rendering action.</summary>
    internal class BitmapInvoker : PDFAction
    {
        /// <summary>
        /// Cached wrapper for the R entry; kept in step with the dictionary only through
        /// ConnectDisk.
        /// </summary>
        protected OptionsType urlCache;

        /// <summary>
        /// Chains to the dictionary constructor, which finds no R entry in a new container, so
        /// urlCache stays null until ConnectDisk is assigned below.
        /// </summary>
        internal BitmapInvoker() : this(new PDFCosDictionaryContainer())
        {
            CosAction[PDFNames.Type] = PDFNames.Action;
            CosAction[PDFNames.S] = PDFNames.Rendition;
            // Assigning through the property, not the field, is what writes the new rendition's
            // dictionary into the R entry.
            ConnectDisk = new OptionsType();
            // Writes OP explicitly as 0 rather than relying on the getter's default when the entry
            // is absent.
            ClonePackage = 0;
            // Sets Next to null on a fresh action.
            CosAction[PDFNames.Next] = null;
        }

        /// <summary>Initializes a new instance of the 
        /// <see cref="GARSALIX.Components.PDF4NET.Win.BitmapInvoker"/> class.
        /// </summary>
        /// <param name="cosDictionary">The Cos dictionary.</param>
        internal BitmapInvoker(PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // Only a container dictionary is wrapped. Any other or missing R value leaves urlCache
            // null, and ConnectDisk then returns null.
            var dictionary = cosDictionary[PDFNames.R] as PDFCosDictionaryContainer;
            if (dictionary != null)
                this.urlCache = new OptionsType(dictionary);
        }

        /// <summary>
        /// The rendition object associated with this action that specifies the actions needed
        /// to play the media. Together with the action and operation number, the rendition
        /// MAY specify what to do in the case that the action fails
        /// Required
        /// </summary>
        internal OptionsType ConnectDisk
        {
            get
            {
                return this.urlCache;
            }

            set
            {
                this.urlCache = value;
                // A null rendition sets the R entry to null, so the field and the dictionary never
                // disagree.
                if (this.urlCache != null)
                    this.CosAction[PDFNames.R] = this.urlCache.FreePciture;
                else
                    this.CosAction[PDFNames.R] = null;
            }
        }

        /// <summary>
        /// An annotation of type Screen that shall represent the virtual display area for playing
        /// the media. Required.
        /// </summary>
        internal PDFScreenAnnotation NavigateProject
        {
            set
            {
                // No null check here, so assigning null throws a NullReferenceException.
                this.CosAction[PDFNames.AN] = value.TestPciture;
            }
        }

        /// <summary>
        /// A number that shall specify the operation that shall be taken to the rendition. Required.
        /// 0 Play the rendition. If the rendition specified by the R entry is already playing,
        /// there shall be no effect.
        /// </summary>
        internal int ClonePackage
        {
            get
            {
                // The key comes from AddinList.ToggleFile. If the entry is absent, 0 is returned,
                // which matches the value the parameterless constructor writes.
                return this.CosAction.ExitDisk(AddinList.ToggleFile(75981), 0);
            }

            set
            {
                // Any int is stored as given, with no range check against the defined operations.
                this.CosAction[PDFNames.OP] = new PDFCosNumber(value);
            }
        }
    }
}
