/*
 * Represents an annotation copied from an imported page and writes it as a PDF /Annot dictionary.
 * Most entries are stored as text and copied unchanged, and an empty string or -1 means the key is
 * left out. Text values are passed through bgn together with the document's security manager.
 * Referenced objects, such as the border style, appearance, popup, actions and characteristics,
 * are written before the annotation and appear in it as indirect references. Writing a destination
 * object also registers a generated name in the document's Names.Dests list.
 */
using System;
using System.Collections;
using System.Globalization;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace @break
{
    internal class ImportedAnnotation : PDFImportedObject
    {
        /// <summary>
        /// Written unchanged after /Subtype, so any PDF name syntax has to be part of the stored
        /// value.
        /// </summary>
        private string subtype = "";
        /// <summary>
        /// When writing, only whether a page is set matters. The /P value itself is the same
        /// literal for every page.
        /// </summary>
        private PDFImportedPage page = null;
        private string contents = "";
        /// <summary>
        /// Rect, border, colour, line coordinates, line endings, interior colour, quad points and
        /// ink list are written unchanged after their keys, so they must already be valid PDF
        /// syntax.
        /// </summary>
        private string rect = "";
        private string uniqueName = "";
        private string modificationDate = "";
        /// <summary>
        /// A value of -1 leaves /F out. Any other value, including 0, is written as an integer.
        /// </summary>
        private int flags = -1;
        private global::@class.BorderStyleDictionary borderStyle = null;
        private global::PdfReferences.PdfReferenceDictionary additionalAction = null;
        private string border = "";
        private global::@catch.AppearanceDictionary appearance = null;
        private string appearanceState = "";
        private string color = "";
        /// <summary>
        /// Opacity is compared exactly with -1 to decide whether /CA is written. Any other value is
        /// printed with three decimals.
        /// </summary>
        private float opacity = -1;
        private string title = "";
        private ImportedAnnotation popup = null;
        private global::@const.@class action = null;

        private string open = "";
        private string name = "";
        private string destinationString = "";
        private PdfDestination destinationObject = null;
        private string highlightMode = "";
        private global::@const.@class previousAction = null;
        private string defaultAppearance = "";
        /// <summary>
        /// A value of -1 leaves /Q out.
        /// </summary>
        private int quadding = -1;
        private string lineCoordinates = "";
        private string lineEndingStyles = "";
        private string interiorColor = "";
        private string quadPoints = "";
        private string inkList = "";
        /// <summary>
        /// When set, this is written as an indirect /FS reference. fileSpecString is checked
        /// separately and written as encoded text.
        /// </summary>
        private global::@const.h fileSpecObject = null;
        private string fileSpecString = "";
        private global::@continue.@class sound = null;
        private global::@const.@do movie = null;
        private string actionEntry = "";
        /// <summary>
        /// When set, this is written as an indirect reference under the /A key, near the end of the
        /// dictionary.
        /// </summary>
        private global::@class.@do movieActivation = null;
        private AppearanceCharacteristics characteristics = null;

        public ImportedAnnotation()
        {
        }

        #region Properties
        public string Subtype
        {
            get { return subtype; }
            set { subtype = value; }
        }

        public PDFImportedPage Page
        {
            get { return page; }
            set { page = value; }
        }

        public string Contents
        {
            get { return contents; }
            set { contents = value; }
        }

        public string Rect
        {
            get { return rect; }
            set { rect = value; }
        }

        public string UniqueName
        {
            get { return uniqueName; }
            set { uniqueName = value; }
        }

        public string ModificationDate
        {
            get { return modificationDate; }
            set { modificationDate = value; }
        }

        public int Flags
        {
            get { return flags; }
            set { flags = value; }
        }

        public global::@class.BorderStyleDictionary BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; }
        }

        public global::PdfReferences.PdfReferenceDictionary AdditionalAction
        {
            get { return additionalAction; }
            set { additionalAction = value; }
        }

        public string Border
        {
            get { return border; }
            set { border = value; }
        }

        public global::@catch.AppearanceDictionary Appearance
        {
            get { return appearance; }
            set { appearance = value; }
        }

        public string AppearanceState
        {
            get { return appearanceState; }
            set { appearanceState = value; }
        }

        public string Color
        {
            get { return color; }
            set { color = value; }
        }

        public float Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public ImportedAnnotation Popup
        {
            get { return popup; }
            set { popup = value; }
        }

        public global::@const.@class Action
        {
            get { return action; }
            set { action = value; }
        }

        public string Open
        {
            get { return open; }
            set { open = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DestinationString
        {
            get { return destinationString; }
            set { destinationString = value; }
        }

        public PdfDestination DestinationObject
        {
            get { return destinationObject; }
            set { destinationObject = value; }
        }

        public string HighlightMode
        {
            get { return highlightMode; }
            set { highlightMode = value; }
        }

        public global::@const.@class PreviousAction
        {
            get { return previousAction; }
            set { previousAction = value; }
        }

        public string DefaultAppearance
        {
            get { return defaultAppearance; }
            set { defaultAppearance = value; }
        }

        public int Quadding
        {
            get { return quadding; }
            set { quadding = value; }
        }

        public string LineCoordinates
        {
            get { return lineCoordinates; }
            set { lineCoordinates = value; }
        }

        public string LineEndingStyles
        {
            get { return lineEndingStyles; }
            set { lineEndingStyles = value; }
        }

        public string InteriorColor
        {
            get { return interiorColor; }
            set { interiorColor = value; }
        }

        public string QuadPoints
        {
            get { return quadPoints; }
            set { quadPoints = value; }
        }

        public string InkList
        {
            get { return inkList; }
            set { inkList = value; }
        }

        public global::@const.h FileSpecObject
        {
            get { return fileSpecObject; }
            set { fileSpecObject = value; }
        }

        public string FileSpecString
        {
            get { return fileSpecString; }
            set { fileSpecString = value; }
        }

        public global::@continue.@class Sound
        {
            get { return sound; }
            set { sound = value; }
        }

        public global::@const.@do Movie
        {
            get { return movie; }
            set { movie = value; }
        }

        public string ActionEntry
        {
            get { return actionEntry; }
            set { actionEntry = value; }
        }

        public global::@class.@do MovieActivation
        {
            get { return movieActivation; }
            set { movieActivation = value; }
        }

        public AppearanceCharacteristics Characteristics
        {
            get { return characteristics; }
            set { characteristics = value; }
        }
        #endregion

        internal override void @break(System.IO.Stream stream, ref int offset)
        {
            // Skips the whole write, dependents included, when this annotation is already flagged
            // as saved to this same stream.
            if (isObjectSaved && lastSaveObjectStream == stream) return;

            // Dependent objects are written in a fixed order before the annotation, each after
            // receiving this object's document. The order is border style, appearance, previous
            // action, popup, sound, movie, movie activation, characteristics, additional actions,
            // file specification, then action.
            if (borderStyle != null)
            {
                borderStyle.Document = document;
                borderStyle.@break(stream, ref offset);
            }

            if (appearance != null)
            {
                appearance.Document = document;
                appearance.@break(stream, ref offset);
            }

            if (previousAction != null)
            {
                previousAction.Document = document;
                previousAction.@break(stream, ref offset);
            }

            if (popup != null)
            {
                // A popup that is already flagged as saved to this stream returns at its own
                // guard, so it is not written again here.
                popup.Document = document;
                popup.@break(stream, ref offset);
            }

            if (sound != null)
            {
                sound.Document = document;
                sound.@break(stream, ref offset);
            }

            if (movie != null)
            {
                movie.Document = document;
                movie.@break(stream, ref offset);
            }

            if (movieActivation != null)
            {
                movieActivation.Document = document;
                movieActivation.@break(stream, ref offset);
            }

            if (characteristics != null)
            {
                characteristics.Document = document;
                characteristics.@break(stream, ref offset);
            }

            if (additionalAction != null)
            {
                additionalAction.Document = document;
                additionalAction.@break(stream, ref offset);
            }

            if (fileSpecObject != null)
            {
                fileSpecObject.Document = document;
                fileSpecObject.@break(stream, ref offset);
            }

            if (action != null)
            {
                action.Document = document;
                action.@break(stream, ref offset);
            }

            // The base write runs only after all dependent objects, just before the annotation's
            // own text is assembled.
            base.@break(stream, ref offset);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string sbtmp = "";

            // Every annotation object starts with /Type /Annot after the header. For example,
            // objectID 7 gives "7 0 obj".
            sb.AppendFormat("{0} 0 obj\n<<\n/Type /Annot\n", objectID);
            if (page != null)
            {
                sb.Append("/P <0000000000>\n");
            }
            if (subtype != "")
            {
                sb.AppendFormat("/Subtype {0}\n", subtype);
            }
            if (contents != "")
            {
                // Text entries (/Contents, /NM, /M, /T, /Dest, /DA and /FS) are converted with
                // ASCII encoding, so non-ASCII characters become '?', and then passed to bgn with
                // this object's ID. A null value passes the != "" test, and GetBytes then throws.
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(contents));
                sb.AppendFormat("/Contents {0}\n", sbtmp);
            }
            if (rect != "")
            {
                sb.AppendFormat("/Rect {0}\n", rect);
            }
            if (uniqueName != "")
            {
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(uniqueName));
                sb.AppendFormat("/NM {0}\n", sbtmp);
            }
            if (modificationDate != "")
            {
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(modificationDate));
                sb.AppendFormat("/M {0}\n", sbtmp);
            }
            if (flags != -1)
            {
                sb.AppendFormat("/F {0}\n", flags);
            }
            if (borderStyle != null)
            {
                // References use generation 0. For example, a border style with ObjectID 9 gives
                // "/BS 9 0 R".
                sb.AppendFormat("/BS {0} 0 R\n", borderStyle.ObjectID);
            }
            if (border != "")
            {
                sb.AppendFormat("/Border {0}\n", border);
            }
            if (appearance != null)
            {
                sb.AppendFormat("/AP {0} 0 R\n", appearance.ObjectID);
            }
            if (appearanceState != "")
            {
                sb.AppendFormat("/AS {0}\n", appearanceState);
            }
            if (color != "")
            {
                sb.AppendFormat("/C {0}\n", color);
            }
            if (opacity != -1)
            {
                // InvariantCulture keeps the decimal separator a period under any thread culture.
                // For example, 0.5 is written as "/CA 0.500" and 0.12345 as "/CA 0.123".
                sb.AppendFormat(CultureInfo.InvariantCulture, "/CA {0:0.000}\n", opacity);
            }
            if (title != "")
            {
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(title));
                sb.AppendFormat("/T {0}\n", sbtmp);
            }
            if (popup != null)
            {
                sb.AppendFormat("/Popup {0} 0 R\n", popup.ObjectID);
            }
            if (action != null)
            {
                sb.AppendFormat("/A {0} 0 R\n", action.ObjectID);
            }
            if (additionalAction != null)
            {
                sb.AppendFormat("/AA {0} 0 R\n", additionalAction.ObjectID);
            }
            if (open != "")
            {
                sb.AppendFormat("/Open {0}\n", open);
            }
            if (name != "")
            {
                sb.AppendFormat("/Name {0}\n", name);
            }
            if (destinationString != "")
            {
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(destinationString));
                sb.AppendFormat("/Dest {0}\n", sbtmp);
            }
            // A destination object becomes a named destination: the annotation refers to it by a
            // generated name, not by page directly.
            if (destinationObject != null)
            {
                // Finds the first page that is a PDFImportedPage whose OriginalObjectID equals the
                // destination's PageNumber. If no page matches, the destination's Page is left as
                // it was.
                for (int i = 0; i < document.Pages.Count; i++)
                {
                    if (document.Pages[i] is PDFImportedPage && (document.Pages[i] as PDFImportedPage).OriginalObjectID == destinationObject.PageNumber)
                    {
                        destinationObject.Page = document.Pages[i];
                        break;
                    }
                }
                // Names and its Dests list are created on first use, so the registration below
                // always has a list to add to.
                if (document.Names == null)
                    document.Names = new global::@class.@case();
                if (document.Names.Dests == null)
                    document.Names.Dests = new ArrayList();

                // The name is "WWW" followed by the current Dests count padded to six digits. For
                // example, three existing entries give "WWW000003", and counts above 999999 print
                // more digits. The count is read before Add, so names stay distinct as long as
                // entries are only appended.
                destinationObject.Name = string.Format("WWW{0:000000}", document.Names.Dests.Count);

                // Every write that gets past the saved guard appends another entry. Writing the
                // same annotation to a second stream therefore registers the destination again
                // under a new name.
                document.Names.Dests.Add(destinationObject);
                // The /Dest value is the generated name, passed through bgn like the other text
                // entries.
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(destinationObject.Name));
                sb.AppendFormat("/Dest {0}\n", sbtmp);
            }
            if (highlightMode != "")
            {
                sb.AppendFormat("/H {0}\n", highlightMode);
            }
            if (previousAction != null)
            {
                sb.AppendFormat("/PA {0} 0 R\n", previousAction.ObjectID);
            }
            if (defaultAppearance != "")
            {
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(defaultAppearance));
                sb.AppendFormat("/DA {0}\n", sbtmp);
            }
            if (quadding != -1)
            {
                sb.AppendFormat("/Q {0}\n", quadding);
            }
            if (lineCoordinates != "")
            {
                sb.AppendFormat("/L {0}\n", lineCoordinates);
            }
            if (lineEndingStyles != "")
            {
                sb.AppendFormat("/LE {0}\n", lineEndingStyles);
            }
            if (interiorColor != "")
            {
                sb.AppendFormat("/IC {0}\n", interiorColor);
            }
            if (quadPoints != "")
            {
                sb.AppendFormat("/QuadPoints {0}\n", quadPoints);
            }
            if (inkList != "")
            {
                sb.AppendFormat("/InkList {0}\n", inkList);
            }
            // The string form and the object form of the file specification are tested
            // independently of each other.
            if (fileSpecString != "")
            {
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(fileSpecString));
                sb.AppendFormat("/FS {0}\n", sbtmp);
            }
            if (fileSpecObject != null)
            {
                sb.AppendFormat("/FS {0} 0 R\n", fileSpecObject.ObjectID);
            }
            if (sound != null)
            {
                sb.AppendFormat("/Sound {0} 0 R\n", sound.ObjectID);
            }
            if (movie != null)
            {
                sb.AppendFormat("/Movie {0} 0 R\n", movie.ObjectID);
            }
            if (movieActivation != null)
            {
                sb.AppendFormat("/A {0} 0 R\n", movieActivation.ObjectID);
            }
            if (characteristics != null)
            {
                sb.AppendFormat("/MK {0} 0 R\n", characteristics.ObjectID);
            }
            sb.Append(">>\nendobj\n");

            writeStringToStream(stream, sb.ToString());
        }

        internal override void @byte(System.IO.Stream stream)
        {
            // write used objects
            if (borderStyle != null) borderStyle.@byte(stream);
            if (appearance != null) appearance.@byte(stream);
            if (previousAction != null) previousAction.@byte(stream);
            if (popup != null) popup.@byte(stream);
            if (sound != null) sound.@byte(stream);
            if (movie != null) movie.@byte(stream);
            if (movieActivation != null) movieActivation.@byte(stream);
            if (characteristics != null) characteristics.@byte(stream);
            if (additionalAction != null) additionalAction.@byte(stream);
            if (fileSpecObject != null) fileSpecObject.@byte(stream);
            if (action != null) action.@byte(stream);

            base.@byte(stream);
        }

        /// <summary>
        /// The result counts dependents only. Each non-null dependent for which bcy(countId) is
        /// false adds 1 plus its own byvalue result, and the base call's return value is not added.
        /// For example, an unchecked popup whose byvalue returns 2 plus an unchecked appearance
        /// returning 0 gives 1+2+1+0 = 4.
        /// </summary>
        internal override int byvalue(Guid countId)
        {
            base.byvalue(countId);
            int t = 0;
            if (borderStyle != null && !borderStyle.bcy(countId)) { t++; t += borderStyle.byvalue(countId); }
            if (appearance != null && !appearance.bcy(countId)) { t++; t += appearance.byvalue(countId); }
            if (previousAction != null && !previousAction.bcy(countId)) { t++; t += previousAction.byvalue(countId); }
            if (popup != null && !popup.bcy(countId)) { t++; t += popup.byvalue(countId); }
            if (sound != null && !sound.bcy(countId)) { t++; t += sound.byvalue(countId); }
            if (movie != null && !movie.bcy(countId)) { t++; t += movie.byvalue(countId); }
            if (movieActivation != null && !movieActivation.bcy(countId)) { t++; t += ((PDFImportedObject)movieActivation).byvalue(countId); }
            if (characteristics != null && !characteristics.bcy(countId)) { t++; t += characteristics.byvalue(countId); }
            if (additionalAction != null && !additionalAction.bcy(countId)) { t++; t += additionalAction.byvalue(countId); }
            if (fileSpecObject != null && !fileSpecObject.bcy(countId)) { t++; t += fileSpecObject.byvalue(countId); }
            if (action != null && !action.bcy(countId)) { t++; t += action.byvalue(countId); }
            // isObjectCounted is set once all dependents have been visited.
            isObjectCounted = true;
            return t;
        }
    }
}
