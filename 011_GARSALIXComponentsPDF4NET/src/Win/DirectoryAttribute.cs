/*
 * Walks a PDF content stream through the base PDFContentParser in one of two modes chosen by
 * UncheckVector. With the flag off, ProcessImage gathers names from marked-content property
 * dictionaries into DetachIcon. It recurses into form XObjects through child parsers that share
 * the openForms list, so a form cannot re-enter itself. With the flag on, SplitTextFile copies
 * each operator's raw bytes into the CloneOptions stream, except operators inside a marked-content
 * section opened by a matching property dictionary, up to and including its closer. Set the mode
 * and output stream before parsing, then read the results afterwards.
 */
using System;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DirectoryAttribute : PDFContentParser
    {
        /// <summary>
        /// Starts with no open forms, an empty output stream and no skipped section (count 0, start
        /// -1).
        /// </summary>
        internal DirectoryAttribute()
        {
            this.detachedVersions = new System.Collections.Generic.List<string>();
            this.openForms = new System.Collections.Generic.List<PDFCosStream>();
            this.stream = new PDFBlockStream();
            // A 16 KiB scratch buffer, reused to copy operator bytes in chunks.
            this.buff = new byte[1024 * 16];
            this.markedCount = 0;
            this.marked_startpos = -1;
        }
        #region properties


        /// <summary>
        /// only return the Optional Content Group or only return the Block Content in which Optional Content Group is hidden
        /// </summary>
        internal bool UncheckVector
        {
            get
            {
                return this.removeHidden;
            }
            set
            {
                this.removeHidden = value;
            }
        }


        /// <summary>
        /// Output of the copying mode; replacing it before parsing redirects where kept bytes are
        /// written. The gathering mode never writes to it.
        /// </summary>
        internal PDFBlockStream CloneOptions
        {
            get
            {
                return this.stream;
            }
            set
            {
                this.stream = value;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy: a parent parser reads it after a child finishes and
        /// appends each entry to its own list, keeping duplicates.
        /// </summary>
        internal List<string> DetachIcon
        {
            get
            {
                return this.detachedVersions;
            }
        }
      
        #endregion
        #region handle operator

        /// <summary>
        /// The base parser calls this once per operator; only the mode flag decides the handler, so
        /// changing the flag mid-parse takes effect from the next operator.
        /// </summary>
        public override void HandleOperator
            (PDFContentStreamOperatorType op, double[] doubleOperands, System.Collections.Generic.List<PDFCosObject> objectOperands)
        {
            if (this.removeHidden)
            {
                SplitTextFile(op, doubleOperands, objectOperands);
            }
            else
            {
                this.ProcessImage(op, doubleOperands, objectOperands);
            }
        }


        internal void ProcessImage(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                // The first operand of the display operator is its resource name; an operand that
                // is not a name leaves this null.
                PDFCosName result_name = objectOperands[0] as PDFCosName;

                // find the form
                PDFCosStream xobject = this.FindXObjectInResources(this.context as PDFCosDictionary, result_name);
                // Forms already being parsed further up are skipped, which stops a form that draws
                // itself, directly or through others, from recursing forever.
                if (xobject != null && !this.IsFormOpen(xobject))
                {
                    // Only XObjects whose looked-up entry equals the expected value are parsed;
                    // any other XObject is ignored.
                    if (xobject.DetachIcon(StubEventArgs.EnableReference(484), "") == StubEventArgs.EnableReference(13839))
                    {
                        // The child shares this parser's openForms instance, so the open-form
                        // chain spans every nesting level.
                        DirectoryAttribute parser = new DirectoryAttribute();
                        parser.openForms = this.openForms;
                        //set the context as xobject for getting resources
                        xobject[PDFNames.Parent] = (PDFCosObject)(this.context as PDFCosDictionary);
                        parser.Context = xobject;
                        parser.UncheckVector = this.removeHidden;
                        // Pushed before parsing and popped in the finally block, so the list still
                        // mirrors the nesting if the child throws.
                        this.openForms.Add(xobject);
                        try
                        {
                            parser.ParseContent(xobject.DecodedStream, false, true);
                        }
                        finally
                        {
                            this.openForms.RemoveAt(this.openForms.Count - 1);
                        }
                        xobject[PDFNames.Parent] = null;
                        // Names found inside the form are appended at the point where the form is
                        // drawn, in the order the child found them.
                        for (int i = 0; i < parser.DetachIcon.Count; i++)
                        {
                            detachedVersions.Add(parser.DetachIcon[i]);
                        }

                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                //skip the image data
                this.optionsEnabled.ReduceWindow(workBuffer, 0, 0);
                // Reading starts right after the inline image header; a CR directly followed by LF
                // is consumed as a single line ending before the data scan.
                int cur = (int)this.optionsEnabled.RegisterPath.ReadByte();
                if (cur == 0x0D)
                {
                    if (this.optionsEnabled.RegisterPath.Peek() == 0x0A)
                    {
                        cur = (int)this.optionsEnabled.RegisterPath.ReadByte();
                    }
                }
                int lastByte = 0;
                while (cur != -1)
                {
                    if (cur == (int)'E')
                    {
                        cur = this.optionsEnabled.RegisterPath.ReadByte();
                        if (cur == (int)'I')
                        {
                            if (MethodProvider.UpdateLine(this.optionsEnabled.RegisterPath.Peek()))
                            {
                                if (MethodProvider.UpdateLine(lastByte) || lastByte == (int)'>' || lastByte == (int)'~')
                                {
                                   
                                    break;
                                }

                            }

                        }
                    }

                    lastByte = cur;

                    cur = this.optionsEnabled.RegisterPath.ReadByte();
                  
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                // Index 1 is the properties operand that follows the tag; with fewer operands
                // there is nothing to inspect.
                if (objectOperands.Count > 1)
                {
                    PDFCosDictionary dict_properties = objectOperands[1] as PDFCosDictionary;
                    //OCG or OCMD
                    if (dict_properties != null && dict_properties.DetachIcon(StubEventArgs.EnableReference(484), "") == StubEventArgs.EnableReference(408064))//OCG
                    {
                        // Empty names are dropped, but repeated names are each added.
                        string detached = dict_properties.DetachIcon(StubEventArgs.EnableReference(405908), "");//get the name of OCG
                        if (detached != "")
                        {
                            detachedVersions.Add(detached);
                        }

                    }

                }

            }
        }



        internal void SplitTextFile(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Byte span of the current operator in the source, used below to copy it verbatim.
            long page = this.operatorEndIndex - this.operatorStartIndex;
            if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                // Inside a skipped section, every nested opener deepens the count whatever its
                // properties, so only the matching closer ends the section.
                if (this.markedCount > 0)
                {
                    this.markedCount++;
                }
                else if (objectOperands.Count > 1)
                {
                    PDFCosDictionary dict_properties = objectOperands[1] as PDFCosDictionary;
                    if (dict_properties != null)
                    {
                        if (dict_properties.DetachIcon(StubEventArgs.EnableReference(484), "") == StubEventArgs.EnableReference(408064))//OCG
                        {
                            // Opens a skipped section; the recorded start tells the code below
                            // that the closing EMC must be dropped as well.
                            this.markedCount++;
                            this.marked_startpos = this.operatorStartIndex;
                        }

                    }
                }

            }
            else if (op == PDFContentStreamOperatorType.BeginMarkedContent)
            {
                if (this.markedCount > 0)
                {
                    this.markedCount++;
                }
            }
            else if (op == PDFContentStreamOperatorType.EndMarkedContent)
            {
                // An unbalanced EMC outside any section leaves the count at zero rather than going
                // negative.
                if (this.markedCount > 0)
                {
                    this.markedCount--;
                }
            }
            // A count of zero means the parser is outside any skipped section. For example: a
            // matching BDC gives 1, a BMC gives 2, an EMC gives 1 and the next EMC gives 0. That
            // last EMC finds start >= 0, so it is not copied and start resets to -1.
            if (this.markedCount == 0)
            {
                // An EMC is copied only when it does not close a skipped section, that is, when it
                // ends ordinary marked content.
                if (op != PDFContentStreamOperatorType.EndMarkedContent || (op == PDFContentStreamOperatorType.EndMarkedContent && this.marked_startpos < 0))
                {
                    base.HandleOperator(op, doubleOperands, objectOperands);
                    // Rewinds to the operator's first byte and copies its span in chunks of at
                    // most buff.Length. The loop repeats because Read may return fewer bytes than
                    // requested.
                    this.optionsEnabled.RegisterPath.Position = this.operatorStartIndex;
                    while (page > 0)
                    {
                        int len = (int)Math.Min(page, buff.Length);
                        len = this.optionsEnabled.RegisterPath.Read(buff, 0, len);
                        this.stream.Write(buff, 0, len);
                        page -= len;
                    }
                }
                if (op == PDFContentStreamOperatorType.EndMarkedContent && this.marked_startpos >= 0)
                {
                    this.marked_startpos = -1;
                }

            }
        }

        /// <summary>
        /// Compares by reference, so a distinct object with equal contents is not treated as open.
        /// </summary>
        private bool IsFormOpen(PDFCosStream xobject)
        {
            for (int i = 0; i < this.openForms.Count; i++)
            {
                if (object.ReferenceEquals(this.openForms[i], xobject))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region each parser for handling one content stream
        /// <summary>
        /// Mode flag, set through UncheckVector.
        /// </summary>
        private bool removeHidden;
        //the forms currently being parsed, from the outermost one inwards
        private List<PDFCosStream> openForms;
        private byte[] buff;
        //the stream results after removing the content hidden 
        private PDFBlockStream stream;
        /// <summary>
        /// Depth of marked-content nesting inside the current skipped section; zero means bytes are
        /// being copied.
        /// </summary>
        private int markedCount;
        /// <summary>
        /// Source offset of the opener of the current skipped section, or -1 when none is open.
        /// </summary>
        private long marked_startpos;
        /// <summary>
        /// Names gathered in the gathering mode, including those from nested forms.
        /// </summary>
        private List<string> detachedVersions;

        #endregion
    }
}
