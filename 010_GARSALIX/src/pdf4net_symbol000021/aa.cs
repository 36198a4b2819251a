/*
 * Represents one PDF action dictionary and writes it out as a /Type /Action object, together with
 * the objects it points to. Each field maps to one dictionary key, and an empty string, a null
 * reference or a -1 number means "not set", so that key is left out. RenditionOperation is the
 * exception: it starts at 0, so /OP 0 is written unless it is set to -1. Each save-pipeline
 * override visits the same six children in the same order: the next actions, the JavaScript
 * stream, the file specification, the sound, the movie annotation and the rendition. References to
 * those children are written from their pdfObjectID values. SaveHeader and SaveObject build nearly
 * the same dictionary, but SaveHeader turns an explicit destination into a generated named
 * destination, while SaveObject writes it directly.
 */
using System;
using System.Collections;
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.DataStructures;
using GARSALIX.Components.PDF4NET.Font;
using GARSALIX.Components.PDF4NET.Graphic;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Actions;

namespace pdf4net_symbol000021
{
    /// <summary>
    /// Inherits the per-save state that every override reads: isObjectSaved, lastSaveObjectStream,
    /// isObjectCounted, objectID, pdfObjectID and document.
    /// </summary>
    internal class aa : PDFImportedObject
    {
        private string
            actionSubtype = ""; //The type of PDF action that this object represents.
        /// <summary>
        /// Exposed as NamedDestination and written as a /D string in both save paths.
        /// </summary>
        private string
            startOfActions =
                "";
        private ArrayList actionsToBeDone = null; // The next action or sequence of actions that shall be performed after the action represented by this dictionary.
        private string actionTitle = "";
        /// <summary>
        /// An explicit destination tied to a source-document page through originaDocumentPageIndex;
        /// each save path looks up the matching imported page before it writes /D.
        /// </summary>
        private pdf4net_symbol00005.pdf4net_symbol00009 _destination = null; //A destination to be jumped or zoomed to.
        /// <summary>
        /// Exposed as FileSpecification and written as the /F reference.
        /// </summary>
        private pdf4net_symbol00006 _object = null;
        /// <summary>
        /// Inline JavaScript text, written as a /JS string; _objectStream holds the by-reference
        /// form.
        /// </summary>
        private string jsScript = "";
        /// <summary>
        /// JavaScript held as a separate object, written as /JS n 0 R and saved as a child.
        /// </summary>
        private pdf4net_symbol00001.pdf4net_symbol00005 _objectStream = null;
        /// <summary>
        /// Exposed as FileName and written as an /F string.
        /// </summary>
        private string jsDocument = "";
        private string WebAddres = ""; //An uri.
        private string newWindowFlag = ""; //A flag specifying whether to open the destination document in a new window.
        private string isMap = ""; //A flag specifying whether to track the mouse like in an image map.
        private pdf4net_symbol000051.pdf4net_symbol000061 soundStream =
            null; //A sound object. This field is required if S is the value Sound.
        private float volume = -1; // A sound playing volume between -1 and 1. This field is required if S is the value Sound. 

        private string sound_synchronous = ""; //A flag that sets whether to play the sound syncronuous or not.

        private string sound_repeat = ""; //A flag that sets whether to play this sound in a loop or not.

        private string sound_mix = "";
            // A flag that sets whether to mix this sound with current sound or not if there is a sound currently being played.

        private pdf4net_symbol00004.pdf4net_symbol000061 _movieAnnotation = null;
            //Required if S is Movie. An indirect reference of a movie annotation.
        private string titleOfDestinationDoc = "";
        private string movieOperation = "";
            //The operation to be performed, one of: Play, Stop, Pause, Resume. This field is required if S is Movie.
        private string menuItemOrder = "";
        /// <summary>
        /// Exposed as NamedAction and written as /N.
        /// </summary>
        private string fieldsText = "";
        /// <summary>
        /// Exposed as Flags; -1 leaves /Flags out, while 0 is still written.
        /// </summary>
        private int arrayFlag = -1;
        /// <summary>
        /// Field names, each cast to string when /Fields is built, so a non-string entry throws
        /// InvalidCastException during a save.
        /// </summary>
        private ArrayList fields = null;
        /// <summary>
        /// Exposed as RenditionOperation and written as /OP; because it starts at 0 rather than -1,
        /// /OP 0 appears unless a caller sets -1.
        /// </summary>
        private int ignoreView = 0;
        /// <summary>
        /// Exposed as Rendition; it is written as the /R reference and saved as a child object.
        /// </summary>
        private pdf4net_symbol00002.t
            toBeDoneAction = null;

        public string ActionTitle
        {
            get { return actionTitle; }
            set { actionTitle = value; }
        }

        public string ActionSubtype
        {
            get { return actionSubtype; }
            set { actionSubtype = value; }
        }

        public ArrayList NextActions
        {
            get { return actionsToBeDone; }
            set { actionsToBeDone = value; }
        }

        public string NamedDestination
        {
            get { return startOfActions; }
            set { startOfActions = value; }
        }

        public pdf4net_symbol00005.pdf4net_symbol00009 Destination
        {
            get { return _destination; }
            set { _destination = value; }
        }

        public pdf4net_symbol00006 FileSpecification
        {
            get { return _object; }
            set { _object = value; }
        }

        public string FileName
        {
            get { return jsDocument; }
            set { jsDocument = value; }
        }

        public pdf4net_symbol00001.pdf4net_symbol00005 JavaScriptStream
        {
            get { return _objectStream; }
            set { _objectStream = value; }
        }

        public string JavaScript
        {
            get { return jsScript; }
            set { jsScript = value; }
        }

        public string NewWindow
        {
            get { return newWindowFlag; }
            set { newWindowFlag = value; }
        }

        public string Uri
        {
            get { return WebAddres; }
            set { WebAddres = value; }
        }

        public string IsMap
        {
            get { return isMap; }
            set { isMap = value; }
        }

        public pdf4net_symbol000051.pdf4net_symbol000061 Sound
        {
            get { return soundStream; }
            set { soundStream = value; }
        }

        /// <summary>
        /// -1 is the unset marker, so a volume of exactly -1 is never written.
        /// </summary>
        public float Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        public string Synchronous
        {
            get { return sound_synchronous; }
            set { sound_synchronous = value; }
        }

        public string Repeat
        {
            get { return sound_repeat; }
            set { sound_repeat = value; }
        }

        public string Mix
        {
            get { return sound_mix; }
            set { sound_mix = value; }
        }

        public pdf4net_symbol00004.pdf4net_symbol000061 MovieAnnotation
        {
            get { return _movieAnnotation; }
            set { _movieAnnotation = value; }
        }

        public string Title
        {
            get { return titleOfDestinationDoc; }
            set { titleOfDestinationDoc = value; }
        }

        public string MovieOperation
        {
            get { return movieOperation; }
            set { movieOperation = value; }
        }

        public string Hide
        {
            get { return menuItemOrder; }
            set { menuItemOrder = value; }
        }

        public string NamedAction
        {
            get { return fieldsText; }
            set { fieldsText = value; }
        }

        public int Flags
        {
            get { return arrayFlag; }
            set { arrayFlag = value; }
        }

        public ArrayList Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public int RenditionOperation
        {
            get { return ignoreView; }
            set { ignoreView = value; }
        }

        public pdf4net_symbol00002.t Rendition
        {
            get { return toBeDoneAction; }
            set { toBeDoneAction = value; }
        }

        /// <summary>
        /// Writes this action into pdfStream using the document field. The referenced objects are
        /// written first, then the base header, then this dictionary.
        /// </summary>
        internal override void SaveHeader(Stream pdfStream, ref int streamCount)
        {
            // Skips a second write into the same stream; a different stream still gets a fresh
            // copy.
            if (isObjectSaved && lastSaveObjectStream == pdfStream)
                return;

            int i;
            // Each child borrows this action's document only for the duration of its own call and
            // has it set back to null afterwards.
            if (actionsToBeDone != null)
            {
                for (i = 0; i < actionsToBeDone.Count; i++)
                {
                    aa a = (aa) actionsToBeDone[i];
                    a.document = document;
                    a.SaveHeader(pdfStream, ref streamCount);
                    a.document = null;
                }
            }

            if (_objectStream != null)
            {
                _objectStream.document = document;
                _objectStream.SaveHeader(pdfStream, ref streamCount);
                _objectStream.document = null;
            }

            if (_object != null)
            {
                _object.document = document;
                _object.SaveHeader(pdfStream, ref streamCount);
                _object.document = null;
            }

            if (soundStream != null)
            {
                soundStream.document = document;
                soundStream.SaveHeader(pdfStream, ref streamCount);
                soundStream.document = null;
            }

            if (_movieAnnotation != null)
            {
                _movieAnnotation.document = document;
                _movieAnnotation.SaveHeader(pdfStream, ref streamCount);
                _movieAnnotation.document = null;
            }


            if (toBeDoneAction != null)
            {
                toBeDoneAction.document = document;
                toBeDoneAction.SaveHeader(pdfStream, ref streamCount);
                toBeDoneAction.document = null;
            }

            base.SaveHeader(pdfStream, ref streamCount);

            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            string s = "";
            // objectID numbers this object, and the same objectID and 0 are passed to fbl for
            // every string value below.
            buffer.AppendFormat("{0} 0 obj\n<<\n/Type /Action\n", objectID);
            if (actionSubtype != "")
            {
                // The subtype is inserted as given, so it must carry its own slash; a value of
                // /URI produces /S /URI.
                buffer.AppendFormat("/S {0}\n", actionSubtype);
            }

            if (actionsToBeDone != null)
            {
                // /Next lists the child actions by reference in list order, so their pdfObjectID
                // values must already be set when this runs.
                buffer.Append("/Next [");
                for (i = 0; i < actionsToBeDone.Count; i++)
                {
                    aa a = (aa) actionsToBeDone[i];
                    buffer.AppendFormat("{0} 0 R ", a.pdfObjectID);
                }

                buffer.Append("]\n");
            }

            // String values go through fbl with the document's SecurityManager, and its output is
            // written as is. NamedDestination, JavaScript, FileName and Title are ASCII-encoded
            // first, so any non-ASCII character becomes '?'.
            if (startOfActions != "")
            {
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(document.SecurityManager, (int) objectID, 0,
                        System.Text.Encoding.ASCII.GetBytes(startOfActions));
                buffer.AppendFormat("/D {0}\n", s);
            }

            // Here an explicit destination becomes a named one: it is matched to a page, given a
            // generated name and registered in the document's list, and then /D is written as that
            // name string.
            if (_destination != null)
            {
                // Picks the first imported page whose source index equals the destination's; if no
                // page matches, newlyAssignedDocumentPage keeps whatever value it already had.
                for (i = 0; i < document.Pages.Count; i++)
                {
                    if (document.Pages[i] is PDFImportedPage &&
                        (document.Pages[i] as PDFImportedPage).pdf4net_symbol00001() == _destination.originaDocumentPageIndex
                    )
                    {
                        _destination.newlyAssignedDocumentPage = document.Pages[i];
                        break;
                    }
                }

                // The holder object and its list are created on first use, so the first
                // destination saved in a document starts the list.
                if (document.pdf4net_symbol00001() == null)
                {
                    document.pdf4net_symbol00001(
                        new pdf4net_symbol000041.j(document));
                }

                if (document.pdf4net_symbol00001().pdf4net_symbol00005() == null)
                {
                    document.pdf4net_symbol00001().pdf4net_symbol00005(new ArrayList());
                }

                // The name is WWW plus the list count before the add, zero-padded to six digits:
                // with 3 entries already registered it becomes WWW000003, so successive
                // destinations get WWW000000, WWW000001 and so on.
                _destination.pdf4net_symbol00001(string.Format("WWW{0:000000}",
                    document.pdf4net_symbol00001().pdf4net_symbol00005().Count));
                document.pdf4net_symbol00001().pdf4net_symbol00005().Add(_destination);
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(document.SecurityManager, (int) objectID, 0,
                        System.Text.Encoding.ASCII.GetBytes(_destination.pdf4net_symbol00001()));
                buffer.AppendFormat("/D {0}\n", s);
            }

            if (_objectStream != null)
            {
                buffer.AppendFormat("/JS {0} 0 R\n", _objectStream.pdfObjectID);
            }

            if (jsScript != "")
            {
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(document.SecurityManager, (int) objectID, 0,
                        System.Text.Encoding.ASCII.GetBytes(jsScript));
                buffer.AppendFormat("/JS {0}\n", s);
            }

            if (_object != null)
            {
                buffer.AppendFormat("/F {0} 0 R\n", _object.pdfObjectID);
            }

            if (jsDocument != "")
            {
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(document.SecurityManager, (int) objectID, 0,
                        System.Text.Encoding.ASCII.GetBytes(jsDocument));
                buffer.AppendFormat("/F {0}\n", s);
            }

            // NewWindow, IsMap, Synchronous, Repeat and Mix are inserted raw, so their strings
            // must already be PDF tokens such as true or false.
            if (newWindowFlag != "")
            {
                buffer.AppendFormat("/NewWindow {0}\n", newWindowFlag);
            }

            if (WebAddres != "")
            {
                // The URI is turned into bytes by epj rather than by ASCII.GetBytes before it goes
                // through fbl.
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(document.SecurityManager, (int) objectID, 0,
                        pdf4net_symbol00001.pdf4net_symbol00004.epj(WebAddres));
                buffer.AppendFormat("/URI {0}\n", s);
            }

            if (isMap != "")
            {
                buffer.AppendFormat("/IsMap {0}\n", isMap);
            }

            if (soundStream != null)
            {
                buffer.AppendFormat("/Sound {0} 0 R\n", soundStream.pdfObjectID);
            }

            if (volume != -1)
            {
                // Uses the invariant culture so that 0.5 is written as 0.5 and not as 0,5 under
                // cultures with a comma decimal separator.
                buffer.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/Volume {0}\n", volume);
            }

            if (sound_synchronous != "")
            {
                buffer.AppendFormat("/Synchronous {0}\n", sound_synchronous);
            }

            if (sound_repeat != "")
            {
                buffer.AppendFormat("/Repeat {0}\n", sound_repeat);
            }

            if (sound_mix != "")
            {
                buffer.AppendFormat("/Mix {0}\n", sound_mix);
            }

            if (titleOfDestinationDoc != "")
            {
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(document.SecurityManager, (int) objectID, 0,
                        System.Text.Encoding.ASCII.GetBytes(titleOfDestinationDoc));
                buffer.AppendFormat("/T {0}\n", s);
            }

            if (_movieAnnotation != null)
            {
                buffer.AppendFormat("/Annot {0} 0 R\n", _movieAnnotation.pdfObjectID);
            }

            // The Operation, H and N values get no escaping and no leading slash added, so the
            // caller supplies the complete token.
            if (movieOperation != "")
            {
                buffer.AppendFormat("/Operation {0}\n", movieOperation);
            }

            if (menuItemOrder != "")
            {
                buffer.AppendFormat("/H {0}\n", menuItemOrder);
            }

            if (fieldsText != "")
            {
                buffer.AppendFormat("/N {0}\n", fieldsText);
            }

            if (arrayFlag != -1)
            {
                buffer.AppendFormat("/Flags {0}\n", arrayFlag);
            }

            if (fields != null && fields.Count > 0)
            {
                buffer.Append("/Fields [");
                for (i = 0; i < fields.Count; i++)
                {
                    // Each name is first converted by pdf4net_symbol00001 of the same helper class
                    // and then passed through fbl like the other strings.
                    s = pdf4net_symbol00003.
                        pdf4net_symbol00004.fbl(document.SecurityManager, (int) objectID, 0,
                            pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001((string) fields[i]));
                    buffer.AppendFormat("{0} ", s);
                    // Breaks the line after the entries at index 10, 20, 30 and so on: with 25
                    // fields, breaks follow the 11th and 21st names, and index 0 is excluded so no
                    // break follows the first.
                    if (i % 10 == 0 && i != 0)
                    {
                        buffer.Append("\n");
                    }
                }

                buffer.Append("]\n");
            }

            if (ignoreView != -1)
            {
                buffer.AppendFormat("/OP {0}\n", ignoreView);
            }

            if (toBeDoneAction != null)
            {
                // /AN is written as the object number one above this action's own, followed by the
                // /R reference to the rendition.
                buffer.AppendFormat("/AN {0} 0 R\n", objectID + 1);
                buffer.AppendFormat("/R {0} 0 R\n", toBeDoneAction.pdfObjectID);
            }

            buffer.Append(">>\nendobj\n");
            // Unlike SaveObject, this path does not record the byte length of the written object.
            writeStringToStream(pdfStream, buffer.ToString());
        }


        /// <summary>
        /// Writes cross-reference entries for the children first and then this object's own entry
        /// through the base call.
        /// </summary>
        internal override void WriteXRef(Stream pdfStream)
        {
            if (actionsToBeDone != null)
            {
                for (int i = 0; i < actionsToBeDone.Count; i++)
                {
                    aa a = (aa) actionsToBeDone[i];
                    a.WriteXRef(pdfStream);
                }
            }

            if (_objectStream != null)
            {
                _objectStream.WriteXRef(pdfStream);
            }

            if (_object != null)
            {
                _object.WriteXRef(pdfStream);
            }

            if (soundStream != null)
            {
                soundStream.WriteXRef(pdfStream);
            }

            if (_movieAnnotation != null)
            {
                _movieAnnotation.WriteXRef(pdfStream);
            }

            if (toBeDoneAction != null)
            {
                toBeDoneAction.WriteXRef(pdfStream);
            }

            base.WriteXRef(pdfStream);
        }


        /// <summary>
        /// Returns how many objects reachable through the children are not yet counted in this
        /// session, not including this action itself; each new child adds 1 plus its own count. For
        /// example, a single next action whose only child is a JavaScript stream with no children
        /// returns 2. The base result is discarded.
        /// </summary>
        internal override int CountObjects(Guid sessionID)
        {
            base.CountObjects(sessionID);
            int count = 0;
            if (actionsToBeDone != null)
            {
                for (int i = 0; i < actionsToBeDone.Count; i++)
                {
                    aa a = (aa) actionsToBeDone[i];
                    // The IsObjectCounted check keeps a child shared by several actions from being
                    // counted twice in one session.
                    if (!a.IsObjectCounted(sessionID))
                    {
                        count += 1;
                        count += a.CountObjects(sessionID);
                    }
                }
            }

            if (_objectStream != null)
            {
                if (!_objectStream.IsObjectCounted(sessionID))
                {
                    count += 1;
                    count += _objectStream.CountObjects(sessionID);
                }
            }

            if (_object != null)
            {
                if (!_object.IsObjectCounted(sessionID))
                {
                    count += 1;
                    count += _object.CountObjects(sessionID);
                }
            }

            if (soundStream != null)
            {
                if (!soundStream.IsObjectCounted(sessionID))
                {
                    count += 1;
                    count += soundStream.CountObjects(sessionID);
                }
            }

            if (_movieAnnotation != null)
            {
                if (!_movieAnnotation.IsObjectCounted(sessionID))
                {
                    count += 1;
                    count += _movieAnnotation.CountObjects(sessionID);
                }
            }


            if (toBeDoneAction != null)
            {
                if (!toBeDoneAction.IsObjectCounted(sessionID))
                {
                    count += 1;
                    count += toBeDoneAction.CountObjects(sessionID);
                }
            }

            isObjectCounted = true;
            return count;
        }


        /// <summary>
        /// Unlike the other overrides, the base call runs first here, and then each child receives
        /// the same firstPageID.
        /// </summary>
        protected internal override void AssignObjectToFirstPage(int firstPageID)
        {
            base.AssignObjectToFirstPage(firstPageID);
            if (actionsToBeDone != null)
            {
                for (int i = 0; i < actionsToBeDone.Count; i++)
                {
                    (actionsToBeDone[i] as aa).AssignObjectToFirstPage(firstPageID);
                }
            }

            if (_objectStream != null)
            {
                _objectStream.AssignObjectToFirstPage(firstPageID);
            }

            if (_object != null)
            {
                _object.AssignObjectToFirstPage(firstPageID);
            }

            if (soundStream != null)
            {
                soundStream.AssignObjectToFirstPage(firstPageID);
            }

            if (_movieAnnotation != null)
            {
                _movieAnnotation.AssignObjectToFirstPage(firstPageID);
            }


            if (toBeDoneAction != null)
            {
                toBeDoneAction.AssignObjectToFirstPage(firstPageID);
            }
        }


        /// <summary>
        /// The shared pdfObjectID is passed by ref to each child in turn and then to the base call,
        /// so the order of these blocks decides the object numbering; references are read back from
        /// pdfObjectID when saving.
        /// </summary>
        protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
        {
            if (actionsToBeDone != null)
            {
                for (int i = 0; i < actionsToBeDone.Count; i++)
                {
                    (actionsToBeDone[i] as aa).AssignObjectID(saveSessionID, ref pdfObjectID,
                        assignMode);
                }
            }

            if (_objectStream != null)
            {
                _objectStream.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }


            if (_object != null)
            {
                _object.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }

            if (soundStream != null)
            {
                soundStream.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }

            if (_movieAnnotation != null)
            {
                _movieAnnotation.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }


            if (toBeDoneAction != null)
            {
                toBeDoneAction.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }


            base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }

        /// <summary>
        /// Writes this action through the doc argument instead of the document field. Children are
        /// saved first, then the dictionary is built as in SaveHeader, except that the destination
        /// is written directly and no /AN is written. The byte length of the object is then
        /// reported to doc together with objectID.
        /// </summary>
        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;

            int i;
            if (actionsToBeDone != null)
            {
                for (i = 0; i < actionsToBeDone.Count; i++)
                {
                    aa a = (aa) actionsToBeDone[i];
                    a.SaveObject(doc, pdfStream);
                }
            }

            if (_objectStream != null)
            {
                _objectStream.SaveObject(doc, pdfStream);
            }

            if (_object != null)
            {
                _object.SaveObject(doc, pdfStream);
            }

            if (soundStream != null)
            {
                soundStream.SaveObject(doc, pdfStream);
            }

            if (_movieAnnotation != null)
            {
                _movieAnnotation.SaveObject(doc, pdfStream);
            }


            if (toBeDoneAction != null)
            {
                toBeDoneAction.SaveObject(doc, pdfStream);
            }

            base.SaveObject(doc, pdfStream);

            System.Text.StringBuilder contentBuffer = new System.Text.StringBuilder();
            string s = "";
            contentBuffer.AppendFormat("{0} 0 obj\n<<\n/Type /Action\n", objectID);
            if (actionSubtype != "")
            {
                contentBuffer.AppendFormat("/S {0}\n", actionSubtype);
            }

            if (actionsToBeDone != null)
            {
                contentBuffer.Append("/Next [");
                for (int j = 0; j < actionsToBeDone.Count; j++)
                {
                    aa a = (aa) actionsToBeDone[j];
                    contentBuffer.AppendFormat("{0} 0 R ", a.pdfObjectID);
                }

                contentBuffer.Append("]\n");
            }

            if (startOfActions != "")
            {
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(doc.SecurityManager, (int) objectID, 0,
                        System.Text.Encoding.ASCII.GetBytes(startOfActions));
                contentBuffer.AppendFormat("/D {0}\n", s);
            }

            // The destination is written through pdf4net_symbol00010 rather than registered as a
            // name, and /D appears only when newlyAssignedDocumentPage is non-null.
            if (_destination != null)
            {
                for (int j = 0; j < doc.Pages.Count; j++)
                {
                    if (doc.Pages[j] is PDFImportedPage &&
                        (doc.Pages[j] as PDFImportedPage).pdf4net_symbol00001() == _destination.originaDocumentPageIndex
                    )
                    {
                        _destination.newlyAssignedDocumentPage = doc.Pages[j];
                        break;
                    }
                }

                if (_destination.newlyAssignedDocumentPage != null)
                    contentBuffer.AppendFormat("/D {0}\n", _destination.pdf4net_symbol00010());
            }

            if (_objectStream != null)
            {
                contentBuffer.AppendFormat("/JS {0} 0 R\n", _objectStream.pdfObjectID);
            }

            if (jsScript != "")
            {
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(doc.SecurityManager, (int) objectID, 0,
                        System.Text.Encoding.ASCII.GetBytes(jsScript));
                contentBuffer.AppendFormat("/JS {0}\n", s);
            }

            if (_object != null)
            {
                contentBuffer.AppendFormat("/F {0} 0 R\n", _object.pdfObjectID);
            }

            if (jsDocument != "")
            {
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(doc.SecurityManager, (int) objectID, 0,
                        System.Text.Encoding.ASCII.GetBytes(jsDocument));
                contentBuffer.AppendFormat("/F {0}\n", s);
            }

            if (newWindowFlag != "")
            {
                contentBuffer.AppendFormat("/NewWindow {0}\n", newWindowFlag);
            }

            if (WebAddres != "")
            {
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(doc.SecurityManager, (int) objectID, 0,
                        pdf4net_symbol00001.pdf4net_symbol00004.epj(WebAddres));
                contentBuffer.AppendFormat("/URI {0}\n", s);
            }

            if (isMap != "")
            {
                contentBuffer.AppendFormat("/IsMap {0}\n", isMap);
            }

            if (soundStream != null)
            {
                contentBuffer.AppendFormat("/Sound {0} 0 R\n", soundStream.pdfObjectID);
            }

            if (volume != -1)
            {
                contentBuffer.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/Volume {0}\n", volume);
            }

            if (sound_synchronous != "")
            {
                contentBuffer.AppendFormat("/Synchronous {0}\n", sound_synchronous);
            }

            if (sound_repeat != "")
            {
                contentBuffer.AppendFormat("/Repeat {0}\n", sound_repeat);
            }

            if (sound_mix != "")
            {
                contentBuffer.AppendFormat("/Mix {0}\n", sound_mix);
            }

            if (titleOfDestinationDoc != "")
            {
                s = pdf4net_symbol00003.
                    pdf4net_symbol00004.fbl(doc.SecurityManager, (int) objectID, 0,
                        System.Text.Encoding.ASCII.GetBytes(titleOfDestinationDoc));
                contentBuffer.AppendFormat("/T {0}\n", s);
            }

            if (_movieAnnotation != null)
            {
                contentBuffer.AppendFormat("/Annot {0} 0 R\n", _movieAnnotation.pdfObjectID);
            }

            if (movieOperation != "")
            {
                contentBuffer.AppendFormat("/Operation {0}\n", movieOperation);
            }

            if (menuItemOrder != "")
            {
                contentBuffer.AppendFormat("/H {0}\n", menuItemOrder);
            }

            if (fieldsText != "")
            {
                contentBuffer.AppendFormat("/N {0}\n", fieldsText);
            }

            if (arrayFlag != -1)
            {
                contentBuffer.AppendFormat("/Flags {0}\n", arrayFlag);
            }

            if (fields != null && fields.Count > 0)
            {
                contentBuffer.Append("/Fields [");
                for (i = 0; i < fields.Count; i++)
                {
                    s = pdf4net_symbol00003.
                        pdf4net_symbol00004.fbl(doc.SecurityManager, (int) objectID, 0,
                            pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001((string) fields[i]));
                    contentBuffer.AppendFormat("{0} ", s);
                    if (i % 10 == 0 && i != 0)
                    {
                        contentBuffer.Append("\n");
                    }
                }

                contentBuffer.Append("]\n");
            }

            if (ignoreView != -1)
            {
                contentBuffer.AppendFormat("/OP {0}\n", ignoreView);
            }

            // Only /R is written here; SaveHeader also writes /AN.
            if (toBeDoneAction != null)
            {
                contentBuffer.AppendFormat("/R {0} 0 R\n", toBeDoneAction.pdfObjectID);
            }


            contentBuffer.Append(">>\nendobj\n");

            // The stream positions before and after the write give the object's byte length: a
            // write from position 1000 to 1240 reports 240 for objectID.
            long startPosition = pdfStream.Position;

            WriteObjectToStream(pdfStream, contentBuffer);

            long endPosition = pdfStream.Position;
            doc.pdf4net_symbol00001(objectID, endPosition - startPosition);
        }
    }

}
