/*
 * Represents one PDF action dictionary and writes it as an indirect object with /Type /Action.
 * Optional fields use sentinels: an empty string, null, -1 or -1.0 leaves the matching entry out.
 * WriteObject first writes the chained actions, JavaScript stream, file specification, sound,
 * movie annotation and rendition, giving each one the document. It then calls the base writer and
 * emits the keys in a fixed order. SaveChildren and CountObjects visit the same children. Text
 * values are ASCII-encoded and passed through PdfText.Encrypt with this object's number and
 * generation 0. Writing a destination object also registers it under a generated name in the
 * document's Names.Dests list.
 */
using System;
using System.Collections;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace @const
{
    /// <summary>
    /// Action
    /// </summary>
    class PdfAction: PDFImportedObject
    {
        /*
          General Entries in an Action Dictionary
         */
        string actionType = "";// Name subtype type of action

        /// <summary>
        /// An empty string leaves it out. Otherwise it is written under /D as encrypted ASCII text.
        /// </summary>
        string destinationString = "";// String destination
        /// <summary>
        /// Each element must be a PdfAction. The elements are written before this action and then
        /// referenced under /Next in list order. An empty non-null list still writes /Next [].
        /// </summary>
        ArrayList nextActions = null; // array actions
        /// <summary>
        /// When written, its PageNumber is matched against the imported pages, and /D then holds a
        /// generated name rather than a reference to this object.
        /// </summary>
        @break.PdfDestination destinationObject = null;// Destination Object

        /// <summary>
        /// Written before this action and referenced under /F. fileSpecString also writes /F, as
        /// encrypted text.
        /// </summary>
        PdfFileSpec fileSpecObject = null; //File spec object
        string fileSpecString = ""; //File spec string
        string name = "";

        /// <summary>
        /// Written as its own object and referenced under /JS. jsString instead puts the code
        /// inline as encrypted text.
        /// </summary>
        global::byvalue.PdfStreamObject jsStream = null; //stream JS code javaScript

        string jsString = "";
        string newWindow = "";
        string uri = "";
        string isMap = ""; 

        global::@continue.PdfSound sound = null;//sound
        /// <summary>
        /// -1.0 leaves /Volume out. Any other value is formatted with the invariant culture, so 0.5
        /// is written as 0.5 whatever the current culture.
        /// </summary>
        float volume = -1.0f;//volume
        string synchronous = "";//Synchronous
                       /*
                         Movie Action
                        */

        string repeat = "";//repeat original artwork
        string mix = "";//mix soundtraj with producing operation
        /// <summary>
        /// Written before this action and referenced under /Annot. In SaveChildren it receives
        /// WriteChildren rather than SaveChildren.
        /// </summary>
        @break.PdfAnnotation movieAnnotation = null;//movie object

        string title = "";// Name of the field to hide or display
        /*
         Hide Action
         */

        string operation = "";//operation

        string highlightMode = "";//Ture Hide

        string namedTarget = "";// New name
        /*
         ResetForm
         */

        int flags = -1; // flags 
        /// <summary>
        /// Unlike AcroForm's field list, this list holds strings. Each element is cast to string
        /// and written as an encrypted text entry under /Fields, so a non-string element throws
        /// InvalidCastException.
        /// </summary>
        ArrayList fields = null;// oray of fields
        /*
         Used with SetOCGState
         */

        int operationCode = -1; //ON,OFF or Toggle

        /// <summary>
        /// Written before this action and referenced under /R. In SaveChildren it receives
        /// PrepareChildren.
        /// </summary>
        global::boolean.PdfRendition rendition = null; // stream object of Rendition Action
        public PdfAction()
        {
        }
        /// <summary>
        /// S -its subtype
        /// </summary>
        public string  ActionType
        {
            get{return actionType;}
            set{actionType=value;}
        }
        
        public string DestinationString
        {
            get{return destinationString;}
            set{destinationString=value;}
        }
        
        public ArrayList NextActions
        {
            get{return nextActions;}
            set{nextActions=value;}
        }
        
        public @break.PdfDestination DestinationObject
        {
            get{return destinationObject;}
            set{destinationObject=value;}
        }
        
        public PdfFileSpec FileSpecObject
        {
            get{return fileSpecObject;}
            set{fileSpecObject=value;}
        }

        public string FileSpecString
        {
            get{return fileSpecString;}
            set{fileSpecString=value;}
        }

        
        public  string Name
        {
            get{return name;}
            set{name=value;}
        }
        public string JSString
        {
            get{return jsString;}
            set{jsString=value;}
        }
        public string NewWindow
        {
            get{return newWindow;}
            set{newWindow=value;}
        }
        public string Uri
        {
            get{return uri;}
            set{uri=value;}
        }
        public string IsMap
        {
            get{return isMap;}
            set{isMap=value;}
        }
        public global::@continue.PdfSound Sound
        {
            get{return sound;}
            set{sound=value;}
        }
        public global::byvalue.PdfStreamObject JSStream
        {
            get{return jsStream;}
            set{jsStream=value;}
        }
        public float Volume
        {
            get{return volume;}
            set{volume=value;}
        }
        public string Synchronous
        {
            get{return synchronous;}
            set{synchronous=value;}
        }
        public string Repeat
        {
            get{return repeat;}
            set{repeat=value;}
        }
        public string Mix
        {
            get{return mix;}
            set{mix=value;}
        }
        public @break.PdfAnnotation MovieAnnotation
        {
            get{return movieAnnotation;}
            set{movieAnnotation=value;}
        }
        public string Title
        {
            get{return title;}
            set{title=value;}
        }
        public string Operation
        {
            get{return operation;}
            set{operation=value;}
        }
        public string HighlightMode
        {
            get{return highlightMode;}
            set{highlightMode=value;}
        }
        public string NamedTarget
        {
            get{return namedTarget;}
            set{namedTarget=value;}
        }
        public int Flags
        {
            get{return flags;}
            set{flags=value;}
        }
        public ArrayList Fields
        {
            get{return fields;}
            set{fields=value;}
        }
        public int OperationCode
        {
            get{return operationCode;}
            set{operationCode=value;}
        }
        public global::boolean.PdfRendition Rendition
        {
            get{return rendition;}
            set{rendition=value;}
        }

        internal override void WriteObject(Stream output, ref int offset)
        {
            // Returns without writing anything when this action was already saved to the same
            // stream. This check also keeps one save from registering the destination twice.
            if (isObjectSaved && lastSaveObjectStream == output) return;
            if (nextActions != null)
            {
                for (int i = 0; i < nextActions.Count; i++)
                {
                    // Chained actions are written recursively through this same method, each with
                    // this action's document.
                    PdfAction or = (PdfAction)(nextActions[i]);
                    or.Document = document;
                    or.WriteObject(output, ref offset);
                }
            }
            if (jsStream != null)
            {
                jsStream.Document = document;
                jsStream.WriteObject(output, ref offset);
            }
            if (fileSpecObject != null)
            {
                fileSpecObject.Document = document;
                fileSpecObject.WriteObject(output, ref offset);
            }
            if (sound != null)
            {
                sound.Document = document;
                sound.WriteObject(output, ref offset);
            }
            if (movieAnnotation != null)
            {
                movieAnnotation.Document = document;
                movieAnnotation.WriteObject(output, ref offset);
            }
            if (rendition != null)
            {
                rendition.Document = document;
                rendition.WriteObject(output, ref offset);
            }

            // The base writer runs after all children and before this action's own header.
            base.WriteObject(output, ref offset);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string s = "";

            // Every action dictionary carries /Type /Action. /S follows only when actionType is
            // not empty.
            sb.AppendFormat("{0} 0 obj\n<<\n/Type /Action\n", objectID);
            if (actionType != "")
            {
                sb.AppendFormat("/S {0}\n", actionType);
            }
            if (nextActions != null)
            {
                sb.Append("/Next [");
                for (int i = 0; i < nextActions.Count; i++)
                {
                    PdfAction c = (PdfAction)(nextActions[i]);
                    sb.AppendFormat("{0} 0 R ", (c).ObjectID);
                }
                sb.Append("]\n");
            }
            if (destinationString != "")
            {

                // Encoding.ASCII turns every character above 127 into '?' before encryption. The
                // same holds for /JS, /F, /URI and /T below.
                s=global::@abstract.PdfText.Encrypt(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(destinationString));
                sb.AppendFormat("/D {0}\n", s);
            }
            if (destinationObject != null)
            {
                // Sets the destination's Page to the first page that is a PDFImportedPage with an
                // OriginalObjectID equal to the destination's PageNumber. If no page matches, Page
                // keeps whatever value it already had.
                for (int i = 0; i < document.Pages.Count; i++)
                {
                    if (document.Pages[i] is PDFImportedPage &&
                        (document.Pages[i] as PDFImportedPage).OriginalObjectID == destinationObject.PageNumber)
                    {
                        destinationObject.Page = document.Pages[i];
                        break;
                    }
                }
                // Creates the name tree and its Dests list on first use, so the Add below never
                // runs on null.
                if (document.Names == null) document.Names = new global::@class.PdfNameTree();
                if (document.Names.Dests == null) document.Names.Dests = new ArrayList();
                // The name is WWW followed by the current Dests count padded to six digits, read
                // before the Add. With three entries already present, the new name is WWW000003.
                // Because entries are only added, names stay distinct.
                destinationObject.Name = string.Format("WWW{0:000000}", document.Names.Dests.Count);
                // This runs on every write that gets past the saved-stream check. Writing this
                // action to a second stream therefore registers the same destination again under
                // the next name.
                document.Names.Dests.Add(destinationObject);
                // /D receives the generated name as encrypted text. The name tree links that name
                // to the destination.
                s=global::@abstract.PdfText.Encrypt(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(destinationObject.Name));
                sb.AppendFormat("/D {0}\n",s);
            }
            if (jsStream != null)
            {
                sb.AppendFormat("/JS {0} 0 R\n", (jsStream).ObjectID);
            }
            if (jsString != "")
            {
                s=global::@abstract.PdfText.Encrypt(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(jsString));
                sb.AppendFormat("/JS {0}\n",s);
            }
            if (fileSpecObject != null)
            {
                sb.AppendFormat("/F {0} 0 R\n", (fileSpecObject).ObjectID);
            }
            if (fileSpecString != "")
            {
                s=global::@abstract.PdfText.Encrypt(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(fileSpecString));
                sb.AppendFormat("/F {0}\n",s);
            }
            // /NewWindow, /IsMap, /Synchronous, /Repeat, /Mix, /Operation, /H and /N are written
            // exactly as stored, with no encoding or encryption.
            if (newWindow != "")
            {
                sb.AppendFormat("/NewWindow {0}\n", newWindow);
            }
            if (uri != "")
            {
                s=global::@abstract.PdfText.Encrypt(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(uri));
                sb.AppendFormat("/URI {0}\n",s);
            }
            if (isMap != "")
            {
                sb.AppendFormat("/IsMap {0}\n", isMap);
            }
            if (sound != null)
            {
                sb.AppendFormat("/Sound {0} 0 R\n", (sound).ObjectID);
            }
            if (volume != -1.0f)
            {
                // Passing InvariantCulture keeps a period as the decimal separator. Without it, a
                // culture using commas would write 0,5.
                sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/Volume {0}\n", volume);
            }
            if (synchronous != "")
            {
                sb.AppendFormat("/Synchronous {0}\n", synchronous);
            }
            if (repeat != "")
            {
                sb.AppendFormat("/Repeat {0}\n", repeat);
            }
            if (mix != "")
            {
                sb.AppendFormat("/Mix {0}\n", mix);
            }
            if (title != "")
            {
                s=global::@abstract.PdfText.Encrypt(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(title));
                sb.AppendFormat("/T {0}\n",s);
            }
            if (movieAnnotation != null)
            {
                sb.AppendFormat("/Annot {0} 0 R\n", (movieAnnotation).ObjectID);
            }
            if (operation != "")
            {
                sb.AppendFormat("/Operation {0}\n", operation);
            }
            if (highlightMode != "")
            {
                sb.AppendFormat("/H {0}\n", highlightMode);
            }
            if (namedTarget != "")
            {
                sb.AppendFormat("/N {0}\n", namedTarget);
            }
            // -1 leaves /Flags out. 0 is a real value and is written as /Flags 0.
            if (flags != -1)
            {
                sb.AppendFormat("/Flags {0}\n", flags);
            }
            // A null or empty list leaves /Fields out completely.
            if (fields != null && fields.Count > 0)
            {
                sb.Append("/Fields [");
                for (int i = 0; i < fields.Count; i++)
                {

                    // PdfText.GetBytes turns each name into bytes here, not Encoding.ASCII as the
                    // other text entries use.
                    s=global::@abstract.PdfText.Encrypt(document.SecurityManager, objectID, 0, global::@abstract.PdfText.GetBytes((string)fields[i]));
                    sb.AppendFormat("{0} ",s);
                    // Inserts a line break after the entries at index 10, 20, 30 and so on. The
                    // first line therefore holds 11 names, later full lines hold 10, and the first
                    // break appears only with 11 or more names.
                    if ((i % 10) == 0 && i != 0) sb.Append("\n");
                }
                sb.Append("]\n");
            }
            // -1 leaves /OP out. Any other code is written as a plain integer.
            if (operationCode != -1)
            {
                sb.AppendFormat("/OP {0}\n", operationCode);
            }
            if (rendition != null)
            {
                sb.AppendFormat("/AN {0} 0 R\n", objectID + 1);
                // /R refers to the rendition object written at the start of this method.
                sb.AppendFormat("/R {0} 0 R\n", (rendition).ObjectID);
            }

            sb.Append(">>\nendobj\n");

            // The whole dictionary goes out in a single writeStringToStream call after every child
            // has been written.
            writeStringToStream(output, sb.ToString());

        }
        /// <summary>
        /// Passes the call to the same children in WriteObject's order, then to the base. The movie
        /// annotation gets WriteChildren and the rendition PrepareChildren instead of SaveChildren.
        /// No document is assigned here.
        /// </summary>
        internal override void SaveChildren(Stream output)
        {
            if (nextActions != null)
            {
                for (int i = 0; i < nextActions.Count; i++)
                {
                    PdfAction c = (PdfAction)(nextActions[i]);
                    c.SaveChildren(output);
                }
            }
            if (jsStream != null)
            {
                jsStream.SaveChildren(output);
            }
            if (fileSpecObject != null)
            {
                fileSpecObject.SaveChildren(output);
            }
            if (sound != null)
            {
                sound.SaveChildren(output);
            }
            if (movieAnnotation != null)
            {
                movieAnnotation.WriteChildren(output);
            }
            if (rendition != null)
            {
                rendition.PrepareChildren(output);
            }
            base.SaveChildren(output);


        }
        /// <summary>
        /// Returns how many objects the children add, without counting this action. Each child that
        /// IsCounted reports as new adds 1 plus its own CountObjects result. Example: two new
        /// chained actions returning 1 each and a new JavaScript stream returning 0 give 2 + 2 + 1
        /// = 5.
        /// </summary>
        internal override int CountObjects(Guid countId)
        {
            // The base count runs first, and its result is not added to n.
            base.CountObjects(countId);
            int n = 0;


            // Chained actions are counted recursively, so a whole /Next chain contributes through
            // the nested calls.
            if (nextActions != null)
            {
                for (int i = 0; i < nextActions.Count; i++)
                {
                    PdfAction c = (PdfAction)(nextActions[i]);
                    if (!(c).IsCounted(countId))
                    {
                        n++;
                        n += (c).CountObjects(countId);
                    }
                }
            }
            if (jsStream != null && !jsStream.IsCounted(countId))
            {
                n++;
                n += jsStream.CountObjects(countId);
            }
            if (fileSpecObject != null && !fileSpecObject.IsCounted(countId))
            {
                n++;
                n += fileSpecObject.CountObjects(countId);
            }
            if (sound != null && !sound.IsCounted(countId))
            {
                n++;
                n += sound.CountObjects(countId);
            }
            if (movieAnnotation != null && !movieAnnotation.IsCounted(countId))
            {
                n++;
                n += (movieAnnotation).CountObjects(countId);
            }
            if (rendition != null && !rendition.IsCounted(countId))
            {
                n++;
                n += (rendition).CountObjects(countId);
            }
            // Flags this action as counted only after every child has been checked.
            isObjectCounted = true;
            return n;
        }


    }
}
