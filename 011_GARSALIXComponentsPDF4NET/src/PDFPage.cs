/*
 * Wraps a PDF page dictionary and keeps its boxes, rotation, annotations, form fields, page
 * actions, optional content groups and drawing canvases in step with the dictionary's entries.
 * Every constructor reads the page boxes with LoadPageBoxes before ListMemory builds canvases,
 * because each canvas is sized from the crop box, or the media box when there is no crop box. The
 * copy constructor also loads annotations (DisconnectBitmap), turns widget annotations into fields
 * (DeleteIcon) and reads optional content default states (AttachPage). Setters for the boxes and
 * the rotation write the matching dictionary entry and call OrderNetwork on any existing canvas
 * again. Save, SaveImages and SaveCanvas need Document and its EnableDockingPane set; they number
 * objects from TestPartition, call DetachQueue with the last number used, write the objects and
 * move TestPartition forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Spatial;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Actions;

namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// This class represents a PDF document page.
    /// </summary>
    public class PDFPage : PDFContentStreamContainer
    {
        /// <summary>
        /// Backing value for ExtractDrive; no other member of this class reads or writes it.
        /// </summary>
        private bool extractFlag;
        /// <summary>
        /// Set through the internal Document setter; the save methods throw without it, and
        /// DisconnectBitmap needs it to resolve indirect Annots entries.
        /// </summary>
        private PDFFixedDocument document;
        private PDFXmpMetadata xmpMetadata;

        /// <summary>
        /// Stays null when the dictionary constructor is called with loadAnnotations false, and is
        /// set to null again by Save.
        /// </summary>
        private PDFAnnotationCollection annotations;
        private PDFFieldCollection fields;
        /// <summary>
        /// The canvas exposed by Canvas; it refers to underCanvas or overCanvas, or is null when no
        /// canvas was created or after Save.
        /// </summary>
        private PDFPageCanvas canvas;
        /// <summary>
        /// Exists only when ListMemory ran with bit 2 of its flags set; its content stream goes
        /// first in the Contents array.
        /// </summary>
        private PDFPageCanvas underCanvas;
        /// <summary>
        /// Created by the blank-page constructor, or by ListMemory with bit 1 set; its content
        /// stream goes at the end of the Contents array.
        /// </summary>
        private PDFPageCanvas overCanvas;

        /// <summary>
        /// Set by every constructor through LoadPageBoxes or the blank-page default, so code in
        /// this class uses it without a null check.
        /// </summary>
        private PDFStandardRectangle mediaBox;
        /// <summary>
        /// May be null; wherever a visible area is needed, the code uses cropBox when present and
        /// mediaBox otherwise.
        /// </summary>
        private PDFStandardRectangle cropBox;
        private PDFStandardRectangle artBox;
        private PDFStandardRectangle trimBox;
        private PDFStandardRectangle bleedBox;
        private PDFViewportCollection viewports;
        /// <summary>
        /// Filled by AttachPage from the page's Resources/Properties; the constructors create it
        /// empty.
        /// </summary>
        private PDFOptionalContentGroupCollection optionalContentGroups;

        /// <summary>
        /// Page open and close actions, loaded by ListConnection and written back into the AA
        /// dictionary by RegisterView through the OpenAction and CloseAction setters.
        /// </summary>
        private PDFAction openAction;
        private PDFAction closeAction;

        /// <summary>
        /// Creates a PDFPage wrapper around an existing PDF page dictionary. 
        /// </summary>
        /// <param name="pageDictionary">The PDF page dictionary</param>
        /// <param name="canvasFlags">Set nonzero to create page canvases over (1) and/or under (2) the existing page content.</param>
        /// <param name="loadAnnotations">Set true to create the page annotations collection</param>
        /// <param name="loadFields">Indicates whether to create a field collection for the page.</param>
        internal PDFPage(PDFCosDictionaryContainer pageDictionary, int canvasFlags, bool loadAnnotations, bool loadFields)
            : base(pageDictionary)
        {
            // Boxes are read first because ListMemory passes cropBox or mediaBox to each new
            // canvas.
            LoadPageBoxes(ContentStreamContainer);
            ListConnection();

            // Bit 1 of canvasFlags creates the over canvas and bit 2 the under canvas, so 3
            // creates both; zero or a negative value creates none and leaves Canvas null.
            if (canvasFlags > 0)
            {
                ListMemory(canvasFlags);
            }

            if (loadAnnotations)
            {
                // This constructor creates the collection empty and does not call DisconnectBitmap
                // to fill it.
                annotations = new PDFAnnotationCollection(this);
            }

            if (loadFields)
            {
                // The collection gets a null argument and is then linked to this page through
                // SaveConfig.
                fields = new PDFFieldCollection(null);
                fields.SaveConfig = this;
            }

            // Only a value that casts to PDFCosStream is wrapped; an entry of any other type
            // leaves xmpMetadata null.
            PDFCosStream metadata = pageDictionary[PDFNames.Metadata] as PDFCosStream;
            if (metadata != null)
            {
                xmpMetadata = new PDFXmpMetadata(metadata);
            }

            // Viewports are wrapped only when VP is an array; otherwise Viewports stays null.
            PDFCosArray vPArray = pageDictionary[PDFNames.VP] as PDFCosArray;
            if (vPArray != null)
            {
                viewports = new PDFViewportCollection(vPArray);
            }

            optionalContentGroups = new PDFOptionalContentGroupCollection();
        }

        /// <summary>
        /// Creates a PDFPage abstraction around a new blank page with default US Letter dimensions. 
        /// </summary>
        public PDFPage()
            : base(new PDFCosDictionaryContainer())
        {
            // The over canvas is created before the Contents array so that its stream can become
            // the array's only entry.
            overCanvas = new PDFPageCanvas(this, false, false);
            ContentStreamContainer[PDFNames.Type] = PDFNames.Page;
            ContentStreamContainer[PDFNames.Resources] = new PDFCosDictionary();
            PDFCosArray contentsArray = new PDFCosArray();
            ContentStreamContainer[PDFNames.Contents] = contentsArray;
            contentsArray.Add(overCanvas.ToggleFunction);
            // Assigning through the property also writes the MediaBox entry, and because
            // overCanvas already exists and cropBox is null, the setter sizes it to 612 by 792 as
            // well.
            MediaBox = new PDFStandardRectangle(0, 0, 612, 792);
            // cropBox is still null on a new page, so this always passes mediaBox.
            overCanvas.OrderNetwork(((cropBox != null) ? cropBox : mediaBox));
            // No under canvas exists on a blank page, so SetCanvasPosition leaves this canvas
            // selected.
            canvas = overCanvas;

            annotations = new PDFAnnotationCollection(this);
            fields = new PDFFieldCollection(null);
            fields.SaveConfig = this;

            optionalContentGroups = new PDFOptionalContentGroupCollection();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="src">The PDFPage to copy</param>
        public PDFPage(PDFPage src)
            : base(null)
        {
            // The copy needs the source's dictionary and document, so a null source is rejected at
            // once.
            if (src == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(13723));
            }


            // The base constructor received null, so the copy builds its own dictionary and fills
            // it with what TestBookmark returns for each source entry.
            contentStreamContainer = new PDFCosDictionaryContainer();
            foreach (KeyValuePair<PDFCosName, PDFCosObject> pair in src.ContentStreamContainer.ListMemory)
            {
                contentStreamContainer[pair.Key] = pair.Value.TestBookmark();
            }

            // The source's box properties come from LoadPageBoxes through
            // ClientManager.CleanMemory and may hold values its own dictionary entries lack, so
            // they are written into the copy explicitly when the copied dictionary has no entry.
            if ((contentStreamContainer[PDFNames.MediaBox] == null) && (src.MediaBox != null))
            {
                contentStreamContainer[PDFNames.MediaBox] = src.MediaBox.SortEmulator;
            }
            if (contentStreamContainer[PDFNames.CropBox] == null)
            {
                if (src.CropBox != null)
                {
                    contentStreamContainer[PDFNames.CropBox] = src.CropBox.SortEmulator;
                }
            }
            // src.Rotation is 0 when the source has no Rotate value, so the copy always gets a
            // Rotate entry.
            if (contentStreamContainer[PDFNames.Rotate] == null)
            {
                contentStreamContainer[PDFNames.Rotate] = new PDFCosNumber(src.Rotation);
            }

            // Same setup order as the other constructor, but ListMemory(3) always creates both the
            // under and the over canvas, leaving Canvas on the over canvas.
            LoadPageBoxes(ContentStreamContainer);
            ListConnection();
            ListMemory(3);

            // Both collections are created unconditionally because DisconnectBitmap and DeleteIcon
            // below use them without null checks.
            annotations = new PDFAnnotationCollection(this);
            fields = new PDFFieldCollection(null);
            fields.SaveConfig = this;

            PDFCosStream metadata = contentStreamContainer[PDFNames.Metadata] as PDFCosStream;
            if (metadata != null)
            {
                xmpMetadata = new PDFXmpMetadata(metadata);
            }

            PDFCosArray vPArray = contentStreamContainer[PDFNames.VP] as PDFCosArray;
            if (vPArray != null)
            {
                viewports = new PDFViewportCollection(vPArray);
            }

            optionalContentGroups = new PDFOptionalContentGroupCollection();

            // DisconnectBitmap resolves indirect references through the document field. A copy has
            // no document assigned at this point, so the source document is used while the
            // annotations are loaded, and the field is cleared again afterwards.
            document = src.Document;
            DisconnectBitmap();
            document = null;
            // Each field dictionary built by DeleteIcon gets this dictionary as its AcroForm
            // entry; without a source document an empty dictionary is used.
            DeleteIcon((src.Document != null) ? src.Document.Form.CosDictionary : new PDFCosDictionary());
            // With an empty dictionary AttachPage finds no D configuration, so every optional
            // content group it registers defaults to On and none is locked.
            PDFCosDictionary dictionary = ((src.Document == null) || (src.Document.OptionalContentProperties == null)) ? new PDFCosDictionary() : src.Document.OptionalContentProperties.CleanMemory;
            AttachPage(dictionary);
        }
        #region private implementation
        /// <summary>
        /// Only exposes extractFlag.
        /// </summary>
        internal bool ExtractDrive
        {
            get { return extractFlag; }
            set { extractFlag = value; }
        }

        /// <summary>
        /// Called from constructors to setup the page abstraction
        /// </summary>
        private void LoadPageBoxes(PDFCosDictionaryContainer pageDictionary)
        {
            PDFCosDictionary resources = pageDictionary[PDFNames.Resources] as PDFCosDictionary;
            if (resources != null)
            {
                // Any Type entry in the Resources dictionary is cleared by assigning null before
                // the boxes are read.
                resources[PDFNames.Type] = null;
            }
            // A MediaBox array must hold exactly four values; any other length throws
            // PDFInvalidDataException, and a missing box becomes 612 by 792 through the MediaBox
            // setter, which also writes the entry.
            PDFCosArray mediaBoxArray = ClientManager.CleanMemory(pageDictionary, PDFNames.MediaBox) as PDFCosArray;
            if (mediaBoxArray != null)
            {
                if (mediaBoxArray.Length == 4)
                {
                    mediaBox = new PDFStandardRectangle(mediaBoxArray);
                }
                else
                {
                    throw new PDFInvalidDataException(TreeNodeStack.SortEmulator(12632));
                }
            }
            else
            {
                MediaBox = new PDFStandardRectangle(0.0, 0.0, 612.0, 792.0);
            }
            // A crop box with a length other than four throws, while an absent one leaves cropBox
            // null.
            PDFCosArray cropBoxArray = ClientManager.CleanMemory(pageDictionary, PDFNames.CropBox) as PDFCosArray;
            if (cropBoxArray != null)
            {
                if (cropBoxArray.Length == 4)
                {
                    cropBox = new PDFStandardRectangle(cropBoxArray);
                    // Each crop edge is clamped to the media box; for example, media 0,0,612,792
                    // with crop -10,0,700,800 becomes crop 0,0,612,792.
                    if (cropBox.LLX < mediaBox.LLX)
                    {
                        cropBox.LLX = mediaBox.LLX;
                    }
                    if (cropBox.LLY < mediaBox.LLY)
                    {
                        cropBox.LLY = mediaBox.LLY;
                    }
                    if (cropBox.URX > mediaBox.URX)
                    {
                        cropBox.URX = mediaBox.URX;
                    }
                    if (cropBox.URY > mediaBox.URY)
                    {
                        cropBox.URY = mediaBox.URY;
                    }
                }
                else
                {
                    throw new PDFInvalidDataException(TreeNodeStack.SortEmulator(12751));
                }
            }
            // Unlike media and crop boxes, art, trim and bleed boxes whose arrays are not four
            // long are ignored without an error.
            PDFCosArray artBoxArray = ClientManager.CleanMemory(pageDictionary, PDFNames.ArtBox) as PDFCosArray;
            if ((artBoxArray != null) && (artBoxArray.Length == 4))
            {
                artBox = new PDFStandardRectangle(artBoxArray);
            }
            PDFCosArray trimBoxArray = ClientManager.CleanMemory(pageDictionary, PDFNames.TrimBox) as PDFCosArray;
            if (trimBoxArray != null)
            {
                if (trimBoxArray.Length == 4)
                {
                    trimBox = new PDFStandardRectangle(trimBoxArray);
                }
            }
            PDFCosArray bleedBoxArray = ClientManager.CleanMemory(pageDictionary, PDFNames.BleedBox) as PDFCosArray;
            if (bleedBoxArray != null)
            {
                if (bleedBoxArray.Length == 4)
                {
                    bleedBox = new PDFStandardRectangle(bleedBoxArray);
                }
            }
            // A Rotate value that is not a PDFCosNumber is ignored and leaves the dictionary
            // untouched.
            PDFCosNumber rotateNumber = ClientManager.CleanMemory(pageDictionary, PDFNames.Rotate) as PDFCosNumber;
            if (rotateNumber != null)
            {
                // The value is truncated to an int and reduced into 0 to 359, so -90 becomes 270
                // and 450 becomes 90.
                int rotation = (int)rotateNumber.Value;
                rotation %= 360;
                if (rotation < 0)
                {
                    rotation += 360;
                }
                // Multiples of 90 are kept as stored; the normalized value is not written back.
                switch (rotation)
                {
                    case 0:
                    case 90:
                    case 180:
                    case 270:
                        return;
                }

                // Any other angle, such as 45, is replaced by writing Rotate 0 through the setter,
                // which also updates existing canvases.
                Rotation = 0;
            }
        }

        /// <summary>
        /// Registers each optional content group found in the page's Resources/Properties and sets
        /// its default state and lock from the D configuration of ocProperties. Matching compares
        /// the object numbers of indirect references in the ON, OFF and Locked arrays with each
        /// group's OriginalObjectNumber; direct dictionaries in those arrays never match.
        /// </summary>
        internal void AttachPage(PDFCosDictionary ocProperties)
        {
            PDFCosArray on = null;
            PDFCosArray off = null;
            PDFCosArray locked = null;
            PDFCosDictionary defaultConfig;

            if (ocProperties != null)
            {
                defaultConfig = ocProperties[PDFNames.D] as PDFCosDictionary;
                if (defaultConfig != null)
                {
                    on = (defaultConfig[PDFNames.ON] as PDFCosArray);
                    off = (defaultConfig[PDFNames.OFF] as PDFCosArray);
                    locked = (defaultConfig[PDFNames.Locked] as PDFCosArray);
                }
            }
            PDFCosDictionary resources = contentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
            if (resources != null)
            {
                PDFCosDictionary properties = resources[PDFNames.Properties] as PDFCosDictionary;
                if (properties != null)
                {
                    // FindProject is true only while this loop adds groups and is set back to
                    // false afterwards.
                    optionalContentGroups.FindProject = true;
                    foreach (string key in properties.Keys)
                    {
                        PDFCosDictionaryContainer groupDictionary = properties[key] as PDFCosDictionaryContainer;
                        if (groupDictionary != null)
                        {
                            // Only property entries whose Type string equals the value compared
                            // here become groups; other entries are skipped.
                            if (groupDictionary.GetKeyValueAsString(PDFNames.Type, "") == TreeNodeStack.SortEmulator(12481))
                            {
                                PDFOptionalContentGroup group = new PDFOptionalContentGroup(groupDictionary);
                                optionalContentGroups.SaveConfig(key, group);
                                // Without an ON array every group starts On; with one, only listed
                                // groups are set On here and the others keep the state the group
                                // constructor gave them.
                                if (on != null)
                                {
                                    for (int i = 0; i < on.Length; i++)
                                    {
                                        PDFCosIndirectReference onReference = on[i] as PDFCosIndirectReference;
                                        if (onReference != null)
                                        {
                                            if (onReference.ObjectNumber == groupDictionary.OriginalObjectNumber)
                                            {
                                                group.DefaultState = PDFOptionalContentGroupDefaultState.On;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    group.DefaultState = PDFOptionalContentGroupDefaultState.On;
                                }
                                // OFF is applied after ON, so a group listed in both arrays ends
                                // up Off.
                                if (off != null)
                                {
                                    for (int j = 0; j < off.Length; j++)
                                    {
                                        PDFCosIndirectReference offReference = off[j] as PDFCosIndirectReference;
                                        if (offReference != null)
                                        {
                                            if (offReference.ObjectNumber == groupDictionary.OriginalObjectNumber)
                                            {
                                                group.DefaultState = PDFOptionalContentGroupDefaultState.Off;
                                            }
                                        }
                                    }
                                }
                                // Locked is only ever set to true here; groups not listed keep
                                // their initial value.
                                if (locked != null)
                                {
                                    for (int k = 0; k < locked.Length; k++)
                                    {
                                        PDFCosIndirectReference lockedReference = locked[k] as PDFCosIndirectReference;
                                        if (lockedReference != null)
                                        {
                                            if (lockedReference.ObjectNumber == groupDictionary.OriginalObjectNumber)
                                            {
                                                group.Locked = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    optionalContentGroups.FindProject = false;
                }
            }
        }

        /// <summary>
        /// Normalizes Contents into an array and then adds the requested canvas streams around the
        /// existing content. A missing entry becomes an empty array; a single stream or indirect
        /// reference is wrapped in a one-element array; a value of any other type is replaced by an
        /// empty array. The same bit meanings as the constructor's canvasFlags apply.
        /// </summary>
        internal void ListMemory(int canvasFlags)
        {
            PDFCosArray contents = null;
            if (ContentStreamContainer[PDFNames.Contents] == null)
            {
                contents = new PDFCosArray();
                ContentStreamContainer[PDFNames.Contents] = contents;
            }
            else
            {
                contents = (ContentStreamContainer[PDFNames.Contents] as PDFCosArray);
            }
            if (contents == null)
            {
                contents = new PDFCosArray();
                PDFCosStream contentStream = ContentStreamContainer[PDFNames.Contents] as PDFCosStream;
                if (contentStream != null)
                {
                    contents.Add(contentStream);
                }
                else
                {
                    PDFCosIndirectReference contentReference = ContentStreamContainer[PDFNames.Contents] as PDFCosIndirectReference;
                    if (contentReference != null)
                    {
                        contents.Add(contentReference);
                    }
                }
                ContentStreamContainer[PDFNames.Contents] = contents;
            }
            // The under canvas is created first and the over canvas second, so when both bits are
            // set Canvas ends on the over canvas.
            if ((canvasFlags & 2) == 2)
            {
                underCanvas = new PDFPageCanvas(this, true, false);
                // Both color spaces of each new canvas's SaveConfig are cleared right after
                // creation.
                underCanvas.SaveConfig.StrokeColorSpace = null;
                underCanvas.SaveConfig.FillColorSpace = null;
                canvas = underCanvas;
            }
            if ((canvasFlags & 1) == 1)
            {
                overCanvas = new PDFPageCanvas(this, false, true);
                overCanvas.SaveConfig.StrokeColorSpace = null;
                overCanvas.SaveConfig.FillColorSpace = null;
                canvas = overCanvas;
            }
            // Inserting at index 0 places the under stream before the existing content and
            // appending places the over stream after it; with flags 3, Contents becomes [under,
            // existing..., over].
            if ((canvasFlags & 2) == 2)
            {
                contents.Insert(0, underCanvas.ToggleFunction);
                underCanvas.OrderNetwork(((cropBox != null) ? cropBox : mediaBox));
            }
            if ((canvasFlags & 1) == 1)
            {
                contents.Add(overCanvas.ToggleFunction);
                overCanvas.OrderNetwork(((cropBox != null) ? cropBox : mediaBox));
            }
        }

        /// <summary>
        /// Called from constructors to setup the annotations collection
        /// </summary>
        internal void DisconnectBitmap()
        {
            PDFCosArray annots = ContentStreamContainer[PDFNames.Annots] as PDFCosArray;
            if (annots == null)
            {
                PDFCosIndirectReference annotsReference = ContentStreamContainer[PDFNames.Annots] as PDFCosIndirectReference;
                if (annotsReference != null)
                {
                    annots = (document.FreeStream.SearchAssembly.ResolveServer(annotsReference, document.FreeStream.SearchAssembly.FreeStream, true, "") as PDFCosArray);
                }
            }
            // A page without an Annots array leaves the collection unchanged.
            if (annots == null)
            {
                return;
            }
            for (int i = 0; i < annots.Length; i++)
            {
                PDFAnnotation annotation = null;
                PDFCosDictionary annotationDictionary = annots[i] as PDFCosDictionary;
                if (annotationDictionary == null)
                {
                    PDFCosIndirectReference annotationReference = annots[i] as PDFCosIndirectReference;
                    if (annotationReference != null)
                    {
                        annotationDictionary = (document.FreeStream.SearchAssembly.ResolveServer(annotationReference, document.FreeStream.SearchAssembly.FreeStream, true, "") as PDFCosDictionary);
                    }
                }
                if (annotationDictionary != null)
                {
                    annotationDictionary[PDFNames.P] = this.ContentStreamContainer;
                    string subtype = annotationDictionary.GetKeyValueAsString(PDFNames.Subtype, "");
                    // An entry with no Subtype whose Type differs from the value compared here is
                    // treated as a container: its dictionary kids are inserted right after it, it
                    // is removed, and i is stepped back so the first kid is read next. For [A, X,
                    // B] where X has kids K1 and K2, the array becomes [A, K1, K2, B] and the loop
                    // continues at K1.
                    if (subtype == "")
                    {
                        if (annotationDictionary.GetKeyValueAsString(PDFNames.Type, "") != TreeNodeStack.SortEmulator(12868))
                        {
                            PDFCosArray kids = annotationDictionary[PDFNames.Kids] as PDFCosArray;
                            if (kids != null)
                            {
                                // Only kids that are direct dictionaries are moved up; indirect
                                // kid references are dropped along with the container.
                                int inserted = 0;
                                for (int j = 0; j < kids.Length; j++)
                                {
                                    PDFCosDictionary kid = kids[j] as PDFCosDictionary;
                                    if (kid != null)
                                    {
                                        annots.Insert(i + inserted + 1, kid);
                                        inserted++;
                                    }
                                }
                            }
                            annots.RemoveAt(i);
                            i--;
                            continue;
                        }
                    }
                    // Entries whose subtype matches the value compared here are looked up among
                    // the page's fields first; when none matches, a field is built from the
                    // dictionary and its first widget is used.
                    if (subtype == TreeNodeStack.SortEmulator(12881) && fields != null)
                    {
                        annotation = fields.UncheckAspect(annotationDictionary);
                        if (annotation == null)
                        {
                            PDFField field = MemoryProvider.ReduceFunction(annotationDictionary, false);
                            // A built field with no widgets leaves annotation null, so the generic
                            // factory below handles that entry.
                            if (field.Widgets.Count > 0)
                            {
                                annotation = field.Widgets[0];
                            }
                        }
                    }
                    // Every other entry, and any subtype match that found no widget, is built by
                    // PDFAnnotation.SearchProject.
                    if (annotation == null)
                    {
                        annotation = PDFAnnotation.SearchProject(annotationDictionary);
                    }
                    annotations.Add(annotation);
                    annotationDictionary.EnableDockingPane = false;
                }
            }
            // Popup parents are linked in a second pass so that a parent listed after its popup is
            // still found.
            for (int k = 0; k < annotations.Count; k++)
            {
                if (annotations[k].Type == PDFAnnotationType.Popup)
                {
                    PDFPopupAnnotation popup = annotations[k] as PDFPopupAnnotation;
                    if (popup.QuoteComponent[PDFNames.Parent] != null)
                    {
                        for (int l = 0; l < annotations.Count; l++)
                        {
                            // The cast to object forces a reference comparison, so the popup's
                            // Parent entry must be the very same dictionary object as the parent
                            // annotation's; a popup without a match keeps its Parent unset.
                            if ((object)popup.QuoteComponent[PDFNames.Parent] == (object)annotations[l].QuoteComponent)
                            {
                                popup.Parent = annotations[l];
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the page open and close actions from the AA dictionary when AA is a direct
        /// dictionary; the two keys are the same ones the OpenAction and CloseAction setters write.
        /// </summary>
        internal void ListConnection()
        {
            PDFCosDictionary additionalActions = contentStreamContainer[PDFNames.AA] as PDFCosDictionary;
            if (additionalActions != null)
            {
                LoadAction(additionalActions, TreeNodeStack.SortEmulator(12896), ref openAction);
                LoadAction(additionalActions, TreeNodeStack.SortEmulator(12901), ref closeAction);
            }
        }

        /// <summary>
        /// Leaves the action field unchanged when the key is missing or its value is not a
        /// dictionary.
        /// </summary>
        private void LoadAction(PDFCosDictionary additionalActions, string key, ref PDFAction action)
        {
            PDFCosDictionary actionDictionary = additionalActions[key] as PDFCosDictionary;
            if (actionDictionary != null)
            {
                action = PDFAction.CreateAction(actionDictionary);
            }
        }

        /// <summary>
        /// Mirrors a page action into the AA dictionary: a non-null action is stored under key,
        /// creating AA when needed; a null action clears key and drops AA entirely once the
        /// dictionary reports Count 0. For example, clearing the only action in AA removes the AA
        /// entry.
        /// </summary>
        internal void RegisterView(string key, PDFAction action)
        {
            PDFCosDictionary additionalActions;
            if (action != null)
            {
                additionalActions = (contentStreamContainer[PDFNames.AA] as PDFCosDictionary);
                if (additionalActions == null)
                {
                    additionalActions = new PDFCosDictionary();
                    contentStreamContainer[PDFNames.AA] = additionalActions;
                }
                additionalActions[key] = action.CosAction;
                return;
            }
            PDFCosDictionary existingActions = contentStreamContainer[PDFNames.AA] as PDFCosDictionary;
            if (existingActions != null)
            {
                existingActions[key] = null;
                if (existingActions.Count == 0)
                {
                    contentStreamContainer[PDFNames.AA] = null;
                }
            }
        }

        /// <summary>
        /// Called from the constructors when reading pages from existing document
        /// </summary>
        /// <param name="acroFormDict"></param>
        internal void DeleteIcon(PDFCosDictionary acroFormDict)
        {
            // ToggleFunction on the field collection is true only while this loop adds fields and
            // is set back to false afterwards.
            fields.ToggleFunction = true;
            for (int i = 0; i < annotations.Count; i++)
            {
                if (annotations[i].QuoteComponent.UpdateDevice(TreeNodeStack.SortEmulator(484), "") == TreeNodeStack.SortEmulator(12881))
                {
                    PDFCosDictionary fieldDictionary = MemoryProvider.SaveConfig(annotations[i].QuoteComponent);
                    if (fieldDictionary != null)
                    {
                        // The form dictionary is stored in the field dictionary before the field
                        // is built from it.
                        fieldDictionary[PDFNames.AcroForm] = acroFormDict;
                        PDFField field = MemoryProvider.ReduceFunction(fieldDictionary, true);
                        annotations[i] = field.Widgets[0];
                        fields.Add(field);
                    }
                }
            }
            fields.ToggleFunction = false;
        }

        /// <summary>
        /// Draws each visible field widget into one marked content stream and then removes every
        /// widget and field from the page. A Contents stream whose marker entry matches the marker
        /// value is reused; with several matches the last one wins. Otherwise a new marked stream
        /// with an empty PDFBlockStream is created. Contents must be an array, since it is indexed
        /// without a null check.
        /// </summary>
        internal void PublishEmulator(bool export)
        {
            PDFCosStream widgetStream = null;
            bool isNewStream = true;
            if (ContentStreamContainer != null)
            {
                PDFCosArray contents = ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
                for (int i = 0; i < contents.Length; i++)
                {
                    PDFCosStream stream = contents[i] as PDFCosStream;
                    if (stream != null && stream.GetKeyValueAsString(OptionsEventArgs.managerMap, "") == OptionsEventArgs.urlDisposed.Value)
                    {
                        widgetStream = stream;
                        isNewStream = false;
                    }
                }
                if (widgetStream == null)
                {
                    widgetStream = new PDFCosStream();
                    widgetStream[OptionsEventArgs.managerMap] = OptionsEventArgs.urlDisposed;
                    widgetStream.InternalStream = new PDFBlockStream();
                }
                bool hasVisibleWidgets = false;
                int j = 0;
                // j advances only when the current item is not a widget, because Remove shifts
                // later items down; for [W1, Link, W2], W1 is removed at index 0, Link is kept at
                // index 0, and W2 is removed at index 1, leaving [Link].
                while (j < annotations.Count)
                {
                    PDFFieldWidget widget = annotations[j] as PDFFieldWidget;
                    if (widget != null)
                    {
                        // A visibility value of 0 is drawn the same as Visible; widgets with any
                        // other visibility are removed without being drawn.
                        if (widget.Visibility == PDFFieldWidgetVisibility.Visible || widget.Visibility == (PDFFieldWidgetVisibility)0)
                        {
                            widget.EditToolbar(widgetStream.InternalStream, export);
                            hasVisibleWidgets = true;
                        }
                        annotations.Remove(widget);
                    }
                    else
                    {
                        j++;
                    }
                }
                fields.Clear();
                // A new stream is added only when something was drawn into it; a reused stream is
                // already in Contents.
                if (hasVisibleWidgets && isNewStream)
                {
                    contents.Add(widgetStream);
                }
            }
        }

        /// <summary>
        /// Passes the dictionary returned by HidePage to ClientManager.SaveConfig with a fresh
        /// visited map, then calls ListAspect with the same status on every loaded annotation.
        /// </summary>
        internal void DeleteDomain(int status)
        {
            PDFCosDictionary dictionary = HidePage();
            if (dictionary != null)
            {
                Dictionary<PDFCosDictionary, PDFCosDictionary> visited = new Dictionary<PDFCosDictionary, PDFCosDictionary>();
                ClientManager.SaveConfig(dictionary, visited, status);
            }
            if (annotations != null)
            {
                for (int i = 0; i < annotations.Count; i++)
                {
                    annotations[i].ListAspect(status);
                }
            }
        }

        /// <summary>
        /// Works on the stream of the currently selected canvas, so Canvas must not be null, which
        /// it is after Save or when no canvas was created.
        /// </summary>
        internal override void BatchBuildMenu()
        {
            PageHelper.DisableQueue(canvas.ToggleFunction.InternalStream);
        }

        /// <summary>
        /// Also passes the visible area (crop box, or media box without one) and the normalized
        /// rotation, so the current canvas must exist here as well.
        /// </summary>
        internal override void RemoveWindow()
        {
            PageHelper.ReplaceBuilder(canvas.ToggleFunction.InternalStream);
            PDFStandardRectangle visibleBox = (cropBox != null) ? cropBox : mediaBox;
            PageHelper.DetachQueue(canvas.ToggleFunction.InternalStream, visibleBox.LLX, visibleBox.LLY, visibleBox.URX, visibleBox.URY, Rotation);
        }

        /// <summary>
        /// Resolves a group by the resource key it was registered under in AttachPage.
        /// </summary>
        internal override PDFOptionalContentGroup SaveDirectory(string name)
        {
            return OptionalContentGroups[name];
        }

        /// <summary>
        /// This method tries to weed out 
        /// unnecessary XObjects from a page's resources.
        /// </summary>
        /// <param name="resources">Resources dictionary</param>
        /// <param name="visited">Streams already processed</param>
        private void PruneXObjects(PDFCosDictionary resources, Dictionary<PDFCosStream, bool> visited)
        {
            PDFCosDictionary xObjects = resources[PDFNames.XObject] as PDFCosDictionary;
            if (xObjects != null)
            {
                foreach (string key in xObjects.Keys)
                {
                    PDFCosStream xObject = xObjects[key] as PDFCosStream;
                    if (xObject != null)
                    {
                        if (!visited.ContainsKey(xObject))
                        {
                            visited[xObject] = true;
                            // Only XObjects whose Subtype equals the value compared here are
                            // removed; all others stay in place.
                            if (xObject.GetKeyValueAsString(PDFNames.Subtype, "") == TreeNodeStack.SortEmulator(12906))
                            {
                                xObjects[key] = null;
                            }
                            PDFCosDictionary xObjectResources = xObject[PDFNames.Resources] as PDFCosDictionary;
                            if (xObjectResources != null)
                            {
                                PruneXObjects(xObjectResources, visited);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Public accessor for the page abstractions COS dictionary. 
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get
            {
                return this.ContentStreamContainer;
            }
        }

        /// <summary>
        /// The Document owner of this page.
        /// </summary>
        public PDFFixedDocument Document
        {
            get
            {
                return document;
            }
            internal set
            {
                document = value;
            }
        }

        /// <summary>
        /// A PDFXmpMetadata object associated with this page.
        /// </summary>
        public PDFXmpMetadata XmpMetadata
        {
            get
            {
                return xmpMetadata;
            }
            // A non-null value writes its CleanProcess into the Metadata entry; null clears the
            // entry by assigning null.
            set
            {
                xmpMetadata = value;
                if (xmpMetadata != null)
                {
                    contentStreamContainer[PDFNames.Metadata] = xmpMetadata.CleanProcess;
                }
                else
                {

                    contentStreamContainer[PDFNames.Metadata] = null;
                }
            }
        }

        /// <summary>
        /// Annotations collection for this page.
        /// </summary>
        public PDFAnnotationCollection Annotations
        {
            get
            {
                return annotations;
            }
        }

        /// <summary>
        /// The field collection for this page.
        /// </summary>
        public PDFFieldCollection Fields
        {
            get
            {
                return fields;
            }
        }

        /// <summary>
        /// Provides access to canvas with page content ( underneath or on top. )
        /// </summary>
        public PDFPageCanvas Canvas
        {
            get
            {
                return canvas;
            }
            // Only acts while the under canvas is selected and null is assigned: the over canvas
            // becomes current and the under canvas is dropped. Any other assignment leaves both
            // canvases unchanged.
            internal set
            {

                if (canvas == underCanvas)
                {
                    if (value == null)
                    {
                        canvas = overCanvas;
                        underCanvas = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the MediaBox rectangle attribute which defines the maximum size 
        /// of the page.
        /// </summary>
        public PDFStandardRectangle MediaBox
        {
            get
            {
                return mediaBox;
            }
            // A null box throws; the entry is rewritten only when value differs from the stored
            // box by the != operator.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(12919), TreeNodeStack.SortEmulator(12936));
                }
                if (mediaBox != value)
                {
                    mediaBox = value;
                    ContentStreamContainer[PDFNames.MediaBox] = mediaBox.SortEmulator;
                }
                // Canvases follow the media box only while no crop box exists, since otherwise the
                // crop box defines the visible area; this runs even when the box did not change.
                if (cropBox == null)
                {
                    if (underCanvas != null)
                    {
                        underCanvas.OrderNetwork(mediaBox);
                    }
                    if (overCanvas != null)
                    {
                        overCanvas.OrderNetwork(mediaBox);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the CropBox rectangle attribute which defines the visible 
        /// area of the page.
        /// </summary>
        public PDFStandardRectangle CropBox
        {
            get
            {
                return cropBox;
            }
            set
            {
                // Null hands a name to ToggleCondition on the dictionary and clears cropBox, so
                // the canvases below fall back to the media box.
                if (value == null)
                {
                    ContentStreamContainer.ToggleCondition(TreeNodeStack.SortEmulator(12985));
                    cropBox = value;
                }
                else
                {
                    // Unlike LoadPageBoxes, this setter does not clamp the new crop box to the
                    // media box.
                    if (cropBox != value)
                    {
                        cropBox = value;
                        ContentStreamContainer[PDFNames.CropBox] = cropBox.SortEmulator;
                    }
                }
                // Both canvases are re-sized on every assignment, including null and an unchanged
                // box.
                if (underCanvas != null)
                {
                    underCanvas.OrderNetwork(((cropBox != null) ? cropBox : mediaBox));
                }
                if (overCanvas != null)
                {
                    overCanvas.OrderNetwork(((cropBox != null) ? cropBox : mediaBox));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ArtBox rectangle attribute which defines the extent of meaningful content.
        /// </summary>
        public PDFStandardRectangle ArtBox
        {
            get
            {
                return artBox;
            }
            set
            {

                // Null hands a name to ToggleCondition and clears the field; the art box does not
                // affect the canvases.
                if (value == null)
                {
                    ContentStreamContainer.ToggleCondition(TreeNodeStack.SortEmulator(13002));
                    artBox = value;
                    return;
                }
                if (artBox != value)
                {
                    artBox = value;
                    ContentStreamContainer[PDFNames.ArtBox] = artBox.SortEmulator;
                }
            }
        }

        /// <summary>
        /// Gets or sets the TrimBox rectangle attribute which defines the final size of this page after 
        /// any print trimming.
        /// </summary>
        public PDFStandardRectangle TrimBox
        {
            get
            {
                return trimBox;
            }
            set
            {

                // Same pattern as ArtBox: null goes through ToggleCondition, and a changed box
                // rewrites the TrimBox entry.
                if (value == null)
                {
                    ContentStreamContainer.ToggleCondition(TreeNodeStack.SortEmulator(13017));
                    trimBox = value;
                    return;
                }
                if (trimBox != value)
                {
                    trimBox = value;
                    ContentStreamContainer[PDFNames.TrimBox] = trimBox.SortEmulator;
                }
            }
        }

        /// <summary>
        /// Gets or sets the BleedBox rectangle attribute which defines the bleed for this page.
        /// </summary>
        public PDFStandardRectangle BleedBox
        {
            get
            {
                return bleedBox;
            }
            set
            {

                // Same pattern as ArtBox, applied to the BleedBox entry.
                if (value == null)
                {
                    ContentStreamContainer.ToggleCondition(TreeNodeStack.SortEmulator(13034));
                    bleedBox = value;
                    return;
                }
                if (bleedBox != value)
                {
                    bleedBox = value;
                    ContentStreamContainer[PDFNames.BleedBox] = bleedBox.SortEmulator;
                }
            }
        }

        /// <summary>
        /// Width of the Page. If the page is rotated, this value 
        /// considers the rotation and then returns.
        /// </summary>
        public double Width
        {
            // Measures the crop box, or the media box without one, and swaps the sides for 90 and
            // 270 degrees; a 612 by 792 page rotated 90 reports a Width of 792.
            get
            {
                int rotation = Math.Abs(Rotation);
                PDFStandardRectangle box = CropBox;
                if (box == null)
                {
                    box = MediaBox;
                }
                switch (rotation)
                {
                    case 0:
                    case 180:
                        return box.Width;
                }
                return box.Height;
            }
            // Zero or negative widths throw. The side chosen depends on rotation, and mediaBox is
            // changed in place as well.
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(13053));
                }
                int rotation = Math.Abs(Rotation);
                bool isRotated = (rotation == 90 || rotation == 270);
                // Without a crop box a copy of the media box is made, so after this setter the
                // page has a crop box; for an unrotated 612 by 792 page, Width = 500 sets both
                // boxes' widths to 500 and writes the CropBox entry through the CropBox setter,
                // which also re-sizes the canvases.
                PDFStandardRectangle box = CropBox;
                if (box == null)
                {
                    box = new PDFStandardRectangle(mediaBox.LLX, mediaBox.LLY, mediaBox.URX, mediaBox.URY);
                }
                if (isRotated)
                {
                    box.Height = value;
                    mediaBox.Height = value;
                }
                else
                {
                    box.Width = value;
                    mediaBox.Width = value;
                }
                CropBox = box;
            }
        }

        /// <summary>
        /// Height of the Page. If the page is rotated, this value 
        /// considers the rotation and then returns.
        /// </summary>
        public double Height
        {
            // Mirror of Width: at 0 or 180 degrees it returns the box height, at 90 or 270 its
            // width.
            get
            {
                int rotation = Math.Abs(Rotation);
                PDFStandardRectangle box = CropBox;
                if (box == null)
                {
                    box = MediaBox;
                }
                switch (rotation)
                {
                    case 0:
                    case 180:
                        return box.Height;
                }
                return box.Width;
            }
            // Mirror of the Width setter: a rotated page changes the widths of both boxes, an
            // unrotated page their heights, and the result is assigned through CropBox.
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(13064));
                }
                int rotation = Math.Abs(Rotation);
                bool isRotated = (rotation == 90 || rotation == 270);
                PDFStandardRectangle box = CropBox;
                if (box == null)
                {
                    box = new PDFStandardRectangle(mediaBox.LLX, mediaBox.LLY, mediaBox.URX, mediaBox.URY);
                }
                if (isRotated)
                {
                    box.Width = value;
                    mediaBox.Width = value;
                }
                else
                {
                    box.Height = value;
                    mediaBox.Height = value;
                }
                CropBox = box;
            }
        }

        /// <summary>
        /// Gets or sets the Rotation Angle in degrees. This value defines
        /// the page orientation.
        /// </summary>
        public int Rotation
        {
            // Reads Rotate through ClientManager.CleanMemory, treats a missing value as 0 and
            // normalizes into 0 to 359, so a stored -90 reads as 270.
            get
            {
                PDFCosNumber rotate = ClientManager.CleanMemory(contentStreamContainer, PDFNames.Rotate) as PDFCosNumber;
                int rotation = (rotate != null) ? ((int)rotate.Value) : 0;
                rotation %= 360;
                if (rotation < 0)
                {
                    rotation += 360;
                }
                return rotation;
            }
            set
            {
                // Only 0, 90, 180 and 270 are accepted; any other value, including -90 or 360,
                // throws.
                if (value != 0 && value != 90 && value != 180 && value != 270)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(13077));
                }
                // The entry is written and the canvases re-sized only when the normalized current
                // value differs.
                if (Rotation != value)
                {
                    ContentStreamContainer[PDFNames.Rotate] = new PDFCosNumber(value);
                    if (underCanvas != null)
                    {
                        underCanvas.OrderNetwork(((cropBox != null) ? cropBox : mediaBox));
                    }
                    if (overCanvas != null)
                    {
                        overCanvas.OrderNetwork(((cropBox != null) ? cropBox : mediaBox));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the UserUnit attribute of this page. The UserUnit defines the size of 
        /// units when measuring the page.
        /// </summary>
        public double UserUnit
        {
            // A missing value reads as 1.0 and a negative one is replaced by 1.0; a stored 0 is
            // returned as is.
            get
            {
                PDFCosNumber userUnit = ClientManager.CleanMemory(contentStreamContainer, PDFNames.UserUnit) as PDFCosNumber;
                double unit = (userUnit != null) ? userUnit.Value : 1.0;
                if (unit < 0.0)
                {
                    unit = 1.0;
                }
                return unit;
            }
            set
            {
                // The setter rejects zero and negative units, which the getter would otherwise
                // have to handle.
                if (value <= 0.0)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(13094));
                }
                ContentStreamContainer[PDFNames.UserUnit] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// The PDFViewportCollection for this page.
        /// </summary>
        public PDFViewportCollection Viewports
        {
            get
            {
                return viewports;
            }
            // A non-null collection writes its SortEmulator value into VP; null clears VP by
            // assigning null.
            set
            {
                viewports = value;
                if (viewports != null)
                {
                    CosDictionary[PDFNames.VP] = viewports.SortEmulator;
                    return;
                }
                CosDictionary[PDFNames.VP] = null;
            }
        }

        /// <summary>
        /// The OCGs for this page.
        /// </summary>
        public PDFOptionalContentGroupCollection OptionalContentGroups
        {
            get
            {
                return optionalContentGroups;
            }
            internal set
            {

                optionalContentGroups = value;
            }
        }

        /// <summary>
        /// Geats or sets the tab order for form fields on the page.
        /// </summary>
        public PDFPageTabOrder TabOrder
        {
            // A missing or unrecognized Tabs value reads as Row.
            get
            {
                PDFPageTabOrder result = PDFPageTabOrder.Row;
                string tabs = CosDictionary.GetKeyValueAsString(PDFNames.Tabs, "");
                if (tabs == TreeNodeStack.SortEmulator(937))
                {
                    result = PDFPageTabOrder.Row;
                }
                else if (tabs == TreeNodeStack.SortEmulator(12901))
                {
                    result = PDFPageTabOrder.Column;
                }
                else if (tabs == TreeNodeStack.SortEmulator(603))
                {
                    result = PDFPageTabOrder.Structure;
                }
                else if (tabs == TreeNodeStack.SortEmulator(947))
                {
                    result = PDFPageTabOrder.Annotations;
                }
                else if (tabs == TreeNodeStack.SortEmulator(13111))
                {
                    result = PDFPageTabOrder.Widgets;
                }
                return result;
            }
            // Values whose unsigned form is at most 4 become a name built from a fixed prefix plus
            // the first letter of the enum member's name, so Widgets contributes "W"; any other
            // value, negatives included, clears Tabs.
            set
            {
                string val = null;
                if ((uint)value <= 4u)
                {
                    val = TreeNodeStack.SortEmulator(177) + value.ToString().Substring(0, 1);
                }
                CosDictionary[PDFNames.Tabs] = (val != null) ? new PDFCosName(val) : null;
            }
        }

        /// <summary>
        /// The PDF actions dictionary has a PDFAction that can be set to the OpenAction and CloseAction events.
        /// </summary>
        public PDFAction OpenAction
        {
            get
            {
                return openAction;
            }
            // The field is updated and then mirrored into AA under the same key ListConnection
            // reads, so null removes the stored action.
            set
            {
                openAction = value;
                RegisterView(TreeNodeStack.SortEmulator(12896), openAction);
            }
        }

        /// <summary>
        /// The PDF actions dictionary has a PDFAction that can be set to the OpenAction and CloseAction events.
        /// </summary>
        public PDFAction CloseAction
        {
            get
            {
                return closeAction;
            }
            // Same as OpenAction, using the close key.
            set
            {
                closeAction = value;
                RegisterView(TreeNodeStack.SortEmulator(12901), closeAction);
            }
        }

        /// <summary>
        /// Concats page content streams into one content stream
        /// and separates the contents with a single space character.
        /// </summary>
        internal void ResolveServer()
        {
            PDFCosArray contents = CosDictionary[PDFNames.Contents] as PDFCosArray;
            if (contents != null)
            {
                PDFBlockStream buffer = new PDFBlockStream();
                for (int i = 0; i < contents.Length; i++)
                {
                    PDFCosStream stream = contents[i] as PDFCosStream;
                    stream.DecodedStream.WriteTo(buffer);
                    // The space byte (32) keeps the last token of one stream from running into the
                    // first token of the next; for example, "Q" followed by "q" becomes "Q q".
                    buffer.WriteByte(32);
                }
                PDFCosStream mergedStream = new PDFCosStream();
                mergedStream.InternalStream = Filter.UncheckAspect(buffer);
                mergedStream[PDFNames.Filter] = PDFNames.FlateDecode;
                // The array is replaced by the single merged stream, so later code that casts
                // Contents to an array finds none.
                CosDictionary[PDFNames.Contents] = mergedStream;
            }
        }

        /// <summary>
        /// The Canvas is the visible surface within the bounds of a page. Graphics operators can be invoked 
        /// outside the scope of the canvas although out of plane contents will not be visible. There is a 
        /// special optimization for the canvas, which limits the use of graphics resources, when the canvas 
        /// uses the full plane of thw page.  It is possible to send the canvas to the back in the event 
        /// that some contents from the original page will not be clipped by the canvas. 
        /// </summary>
        /// <param name="canvasPosition">Desired canvas position.</param>
        public void SetCanvasPosition(PDFPageCanvasPosition canvasPosition)
        {
            // Any position other than OverExistingPageContent selects the under canvas; pages
            // without an under canvas keep their current canvas.
            if (underCanvas != null)
            {
                this.canvas = ((canvasPosition != PDFPageCanvasPosition.OverExistingPageContent) ? underCanvas : overCanvas);

            }
        }

        /// <summary>
        /// Internal use only. 
        /// </summary>
        public void Save()
        {
            // Both the document and its EnableDockingPane are required; each missing one throws
            // InvalidOperationException.
            if (document == null)
            {
                throw new InvalidOperationException(TreeNodeStack.SortEmulator(13116));
            }
            if (this.document.EnableDockingPane == null)
            {
                throw new InvalidOperationException(TreeNodeStack.SortEmulator(13243));
            }
            if (this.document.EnableDockingPane.ReduceFunction != null)
            {
                this.document.EnableDockingPane.ReduceFunction.ReduceFunction(this.document, false);
            }
            // DeleteForm collects the objects reachable from this page's dictionary; each
            // AssignObjectNumber call starts at the number it is given and returns the next free
            // one, so with TestPartition at 100 and three objects taking one number each, they get
            // 100, 101 and 102 and 103 is returned.
            Dictionary<ResourceManager, bool> objects = this.document.FreeStream.DetachQueue.DeleteForm(this.contentStreamContainer);
            long nextObjectNumber = this.document.EnableDockingPane.TestPartition;
            foreach (KeyValuePair<ResourceManager, bool> entry in objects)
            {
                nextObjectNumber = entry.Key.AssignObjectNumber(this.document.EnableDockingPane, nextObjectNumber);
            }
            // DetachQueue receives the highest number handed out, 102 in that example.
            document.EnableDockingPane.DetachQueue(nextObjectNumber - 1L);
            PDFCosDictionaryContainer container = null;
            foreach (KeyValuePair<ResourceManager, bool> entry in objects)
            {
                container = (entry.Key as PDFCosDictionaryContainer);
                if (container != null)
                {
                    // Dictionaries that carry the messageCount entry keep the number they were
                    // given but are not written.
                    if (container[OptionsEventArgs.messageCount] != null)
                    {
                        continue;
                    }
                }
                entry.Key.Write(this.document.EnableDockingPane, entry.Key.Number);
            }
            // Advancing TestPartition makes the next save start numbering after the objects
            // written here.
            this.document.EnableDockingPane.TestPartition = nextObjectNumber;
            // After saving, the page drops its annotations, fields and canvases, so Annotations,
            // Fields and Canvas return null from here on.
            this.annotations = null;
            this.fields = null;
            this.underCanvas = null;
            this.overCanvas = null;
            this.canvas = null;
            // Parent and Resources are captured before SortPartition and put back after it,
            // together with Type set to Page.
            PDFCosDictionary resources = this.contentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
            PDFCosObject parent = this.contentStreamContainer[PDFNames.Parent];
            this.contentStreamContainer.SortPartition();
            this.contentStreamContainer[PDFNames.Parent] = parent;
            this.contentStreamContainer[PDFNames.Resources] = resources;
            this.contentStreamContainer[PDFNames.Type] = PDFNames.Page;
            // The XObject pruning runs over the restored resources with a fresh visited map.
            if (resources != null)
            {
                Dictionary<PDFCosStream, bool> visited = new Dictionary<PDFCosStream, bool>();
                this.PruneXObjects(resources, visited);
                visited.Clear();
            }
        }

        /// <summary>
        /// Saves image content streams only to the original file. 
        /// </summary>
        public void SaveImages()
        {
            // Same preconditions and messages as SaveCanvas.
            if (document == null)
            {
                throw new InvalidOperationException(TreeNodeStack.SortEmulator(13413));
            }
            if (this.document.EnableDockingPane == null)
            {
                throw new InvalidOperationException(TreeNodeStack.SortEmulator(13549));
            }
            List<ResourceManager> objects = new List<ResourceManager>();
            PDFCosDictionary resources = this.contentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
            if (resources != null)
            {
                PDFCosDictionary xObjects = resources[PDFNames.XObject] as PDFCosDictionary;
                if (xObjects != null)
                {
                    // Only direct XObject streams in the page's own Resources are considered;
                    // objects reachable from each one are gathered through DeleteForm.
                    foreach (string key in xObjects.Keys)
                    {
                        PDFCosStream xObject = xObjects[key] as PDFCosStream;
                        if (xObject != null)
                        {
                            using (Dictionary<ResourceManager, bool>.Enumerator enumerator = this.document.FreeStream.DetachQueue.DeleteForm(xObject).GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    KeyValuePair<ResourceManager, bool> entry = enumerator.Current;
                                    objects.Add(entry.Key);
                                }
                            }
                        }
                    }
                }
            }
            // Numbering follows the same sequence as Save: assign numbers from TestPartition,
            // report the highest to DetachQueue, write, then advance TestPartition.
            long nextObjectNumber = this.document.EnableDockingPane.TestPartition;
            for (int i = 0; i < objects.Count; i++)
            {
                nextObjectNumber = objects[i].AssignObjectNumber(this.document.EnableDockingPane, nextObjectNumber);
            }
            document.EnableDockingPane.DetachQueue(nextObjectNumber - 1L);
            for (int j = 0; j < objects.Count; j++)
            {
                objects[j].Write(this.document.EnableDockingPane, objects[j].Number);
            }
            this.document.EnableDockingPane.TestPartition = nextObjectNumber;
            // The data of each written stream is released by setting InternalStream to null once
            // it is saved.
            for (int k = 0; k < objects.Count; k++)
            {
                PDFCosStream stream = objects[k] as PDFCosStream;
                if (stream != null)
                {
                    stream.InternalStream = null;
                }
            }
        }

        /// <summary>
        /// Updates in place any canvas contents added 
        /// using the PDFPageCanvas interface.
        /// </summary>
        public void SaveCanvas()
        {
            if (document == null)
            {
                throw new InvalidOperationException(TreeNodeStack.SortEmulator(13413));
            }
            if (this.document.EnableDockingPane == null)
            {
                throw new InvalidOperationException(TreeNodeStack.SortEmulator(13549));
            }
            // Contents must be an array here, since it is indexed without a null check.
            long nextObjectNumber = this.document.EnableDockingPane.TestPartition;
            PDFCosArray contents = this.contentStreamContainer[PDFNames.Contents] as PDFCosArray;
            for (int i = 0; i < contents.Length; i++)
            {
                PDFCosStream stream = contents[i] as PDFCosStream;
                if (stream != null)
                {
                    // Only direct content streams that carry a Filter entry are renumbered and
                    // written; all other entries are left alone.
                    if (stream[PDFNames.Filter] != null)
                    {
                        nextObjectNumber = stream.RebuildSolution(this.document.EnableDockingPane, nextObjectNumber);
                    }
                }
            }
            document.EnableDockingPane.DetachQueue(nextObjectNumber - 1L);
            for (int j = 0; j < contents.Length; j++)
            {
                PDFCosStream stream = contents[j] as PDFCosStream;
                if (stream != null)
                {
                    if (stream[PDFNames.Filter] != null)
                    {
                        // Each stream is written with its FreeEditor value, and its data is then
                        // released.
                        stream.SaveDirectory(this.document.EnableDockingPane, stream.FreeEditor);
                        stream.InternalStream = null;
                    }
                }
            }
            this.document.EnableDockingPane.TestPartition = nextObjectNumber;
        }

        /// <summary>
        /// This method transforms a user specified point in the display coordinate space
        /// into a point in the PDF original (or standard) coords space.
        /// </summary>
        /// <param name="point">The point to be transformed.</param>
        /// <returns>A point that represents this point transformed into the standard original coords space.</returns>
        public PDFPoint ConvertDisplayPointToStandardPoint(PDFPoint point)
        {
            // Delegates the transform to ClientManager with this page, which supplies the page's
            // geometry.
            return ClientManager.SortEmulator(point, this);
        }

        /// <summary>
        /// This method transforms a user specified point in the PDF coods space into
        /// a point in the display coordinate space.
        /// </summary>
        public PDFPoint ConvertStandardPointToDisplayPoint(PDFPoint point)
        {
            // Inverse of ConvertDisplayPointToStandardPoint, also delegated to ClientManager.
            return ClientManager.ShowPane(point, this);
        }

        /// <summary>
        /// This method transforms a user specified visualRectangle in the display coords space into
        /// a visualRectangle in the original (or standard) coords space.
        /// </summary>
        public PDFStandardRectangle ConvertDisplayRectangleToStandardRectangle(PDFDisplayRectangle visualRectangle)
        {
            // Only the top-left and bottom-right corners are transformed; min and max then order
            // them, because a rotation can swap the axes. If the corners map to (500,100) and
            // (300,400), the result is 300,100,500,400.
            PDFPoint topLeft = this.ConvertDisplayPointToStandardPoint(new PDFPoint(visualRectangle.Left, visualRectangle.Top));
            PDFPoint bottomRight = this.ConvertDisplayPointToStandardPoint(new PDFPoint(visualRectangle.Left + visualRectangle.Width, visualRectangle.Top + visualRectangle.Height));
            return new PDFStandardRectangle(Math.Min(topLeft.X, bottomRight.X), Math.Min(topLeft.Y, bottomRight.Y), Math.Max(topLeft.X, bottomRight.X), Math.Max(topLeft.Y, bottomRight.Y));
        }

        /// <summary>
        /// This method transforms a user specified visualRectangle in the standard coordinate space
        /// into a visualRectangle in the display coordinate space.
        /// </summary>
        public PDFDisplayRectangle ConvertStandardRectangleToDisplayRectangle(PDFStandardRectangle standardRectangle)
        {
            // Transforms the lower-left and upper-right corners and takes absolute differences, so
            // width and height are never negative whatever the rotation.
            PDFPoint lowerLeft = this.ConvertStandardPointToDisplayPoint(standardRectangle.LL);
            PDFPoint upperRight = this.ConvertStandardPointToDisplayPoint(standardRectangle.UR);
            return new PDFDisplayRectangle(Math.Min(lowerLeft.X, upperRight.X), Math.Min(lowerLeft.Y, upperRight.Y), Math.Abs(upperRight.X - lowerLeft.X), Math.Abs(upperRight.Y - lowerLeft.Y));
        }
    }
}
