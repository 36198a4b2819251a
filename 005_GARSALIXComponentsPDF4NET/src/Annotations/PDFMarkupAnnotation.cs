/*
 * Common base for markup annotations. A new instance stamps CreationDate with the current time and
 * sets Subject to its runtime class name, while a loaded instance keeps its dictionary as it is.
 * Opacity, Author, Subject and InReplyTo map to the CA, T, Subj and IRT/RT entries. Each setter
 * writes only when the value differs from what the getter currently reports.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDFMarkupAnnotation : PDFAnnotation
    {
        private PDFAnnotation inReplyTo;

        protected PDFMarkupAnnotation()
        {
            FindFunction[PDFNames.CreationDate] 
                = new PDFCosString(DomainFactory.ResolveDisk(DateTime.Now));
            // GetType returns the most derived type, so an instance of a subclass gets that
            // subclass's name as its subject.
            Subject = this.GetType().Name;
        }

        internal PDFMarkupAnnotation(PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
        }

        /// <summary>
        /// Gets or sets the opacity of the annotation.
        /// </summary>
        public virtual double Opacity
        {
            get
            {
                // A missing CA gives 1, and stored values are clamped, so 1.5 reads as 1 and -0.2
                // reads as 0.
                double opacity = FindFunction.ProcessStub("/CA", 1); 
                if (opacity > 1)
                {
                    opacity = 1;
                }
                if (opacity < 0)
                {
                    opacity = 0;
                }
                return opacity;
            }
            set
            {
                // The check compares against the clamped reading before value itself is clamped,
                // so with CA at 1, assigning 2 still writes 1 and regenerates the appearance.
                if (this.Opacity != value)
                {
                    if (value > 1)
                    {
                        value = 1;
                    }
                    if (value < 0)
                    {
                        value = 0;
                    }
                    FindFunction[PDFNames.CA] = new PDFCosNumber(value);
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Gets or sets the annotation creator
        /// </summary>
        public string Author
        {
            get
            {
                // A missing T reads as an empty string, so assigning "" to an annotation without
                // an author writes nothing.
                return FindFunction.QuoteContext("/T", "");
            }
            set
            {
                if (value != this.Author)
                {
                    FindFunction[PDFNames.T] = new PDFCosString(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the annotation subject
        /// </summary>
        /// <value>
        /// <para>Default is the name of the annotation class.</para>
        /// </value>
        public string Subject
        {
            get
            {
                return FindFunction.QuoteContext("/Subj", "");
            }
            set
            {
                if (value != this.Subject)
                {
                    FindFunction[PDFNames.Subj] = new PDFCosString(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the annotation this annotation is a reply to.
        /// </summary>
        public PDFAnnotation InReplyTo
        {
            get
            {
                // A loaded reply holds only its /IRT entry, so the annotation it answers is built
                // from that dictionary on the first read.
                PDFCosDictionary irt = FindFunction[PDFNames.IRT] as PDFCosDictionary;
                // The built annotation is cached, so while the field is set, later changes to IRT
                // are not read again.
                if (inReplyTo == null && irt != null)
                {
                    inReplyTo = CopyActivator(irt);
                }
                return inReplyTo;
            }
            set
            {
                // Reading InReplyTo here may first build the cached annotation from IRT, so the
                // comparison also covers a loaded reply.
                if (value != this.InReplyTo)
                {
                    inReplyTo = value;
                    if (inReplyTo == null)
                    {
                        // Clearing the reply removes both IRT and RT but leaves Hidden unchanged.
                        FindFunction[PDFNames.IRT] = null;
                        FindFunction[PDFNames.RT] = null;
                    }
                    else
                    {
                        // IRT points at the other annotation's dictionary and the reply is hidden.
                        // RT defaults to R, and a reply without its own Rect copies the parent's
                        // Rect object.
                        FindFunction[PDFNames.IRT] = value.FindFunction;
                        this.Hidden = true;
                        if (FindFunction[PDFNames.RT] == null)
                        {
                            FindFunction[PDFNames.RT] = PDFNames.R;
                        }
                        if (FindFunction[PDFNames.Rect] == null)
                        {
                            FindFunction[PDFNames.Rect]
                                = inReplyTo.FindFunction[PDFNames.Rect];
                        }
                    }
                }
            }
        }
    }
}
