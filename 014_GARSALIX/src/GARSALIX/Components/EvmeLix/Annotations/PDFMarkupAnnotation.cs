/*
 * Exposes a markup annotation's author, subject, opacity, dates, reply link and popup as
 * properties that read and write keys of the underlying COS dictionary. Most setters write only
 * when the value actually changes and then notify a property change. Assigning InReplyTo writes
 * /IRT and /RT, hides the reply, copies the parent's rectangle and registers the reply with the
 * parent's Replies and page. ShowPopup creates a popup dictionary on first use and toggles its
 * /Open flag. Change events from nested replies are passed up the reply chain.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PdfStringUtilities = PdfUtilities.PdfStringUtilities;
using PDFCosObject = GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject;
using PDFString = GARSALIX.Components.PDFEngine.PDFObjects.PDFString;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    [Serializable]
    public class PDFMarkupAnnotation : PDFAnnotation, ISerializable
    {
        /// <summary>
        /// This is held only in memory and is set only through InReplyTo; the COS-object
        /// constructor does not fill it from /IRT.
        /// </summary>
        private PDFAnnotation inReplyTo;

        /// <summary>
        /// A new annotation is stamped with the current local time, the OS user name and its
        /// runtime type name, so each subclass gets its own class name as the subject.
        /// </summary>
        protected PDFMarkupAnnotation()
        {
            this.cosObject["/CreationDate"] = new PDFString(PdfStringUtilities.FormatPdfDate(DateTime.Now));
            this.Author = Environment.UserName;
            this.Subject = this.GetType().Name;
        }

        internal PDFMarkupAnnotation(PDFCosObject cosObject)
            : base(cosObject)
        {
        }

        protected PDFMarkupAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// /CA holds 0..1 and is exposed as a percentage 0..100. A missing /CA reads as 100, 0.5
        /// reads as 50, and 1.7 is clamped to 1 and reads as 100.
        /// </summary>
        public virtual double Opacity
        {
            get
            {
                double opacity = this.cosObject.GetNumber("/CA", 1.0);

                if (opacity > 1.0)
                    opacity = 1.0;

                if (opacity < 0)
                    opacity = 0;

                return opacity * 100.0;
            }

            set
            {
                // The new value is compared with the clamped getter value. Setting 150 while at
                // 100 does nothing; setting 150 while at 80 clamps to 100 and writes /CA 1.0.
                if (this.Opacity != value)
                {
                    if (value > 100)
                        value = 100;

                    if (value < 0)
                        value = 0;

                    this.cosObject.SetNumber("/CA", value / 100.0);
                    NotifyPropertyChanged("Opacity", true);
                }
            }
        }

        public string Author
        {
            get
            {
                // A missing /T reads as an empty string, so assigning "" to an annotation without
                // /T writes nothing.
                return this.cosObject.GetText("/T", "");
            }

            set
            {
                if (value != this.Author)
                {
                    this.cosObject.SetString("/T", value);
                    NotifyPropertyChanged("Author");
                }
            }
        }

        /// <summary>
        /// When the annotation was last changed (/M); DateTime.MinValue when it has none.
        /// </summary>
        public DateTime ModifiedDate
        {
            get { return this.ReadDate("/M"); }
            set { this.cosObject.Dictionary.SetDate("/M", value); }
        }

        /// <summary>
        /// When the annotation was made (/CreationDate); DateTime.MinValue when it has none.
        /// </summary>
        public DateTime CreationDate
        {
            get { return this.ReadDate("/CreationDate"); }
            set { this.cosObject.Dictionary.SetDate("/CreationDate", value); }
        }

        /// <summary>
        /// A missing or empty entry gives DateTime.MinValue; any other text goes to ParsePdfDate.
        /// Unlike Author, the date setters raise no property-change notification.
        /// </summary>
        private DateTime ReadDate(string key)
        {
            string text = this.cosObject.GetText(key, "");
            return text == "" ? DateTime.MinValue : PdfUtilities.PdfStringUtilities.ParsePdfDate(text);
        }

        public string Subject
        {
            get
            {
                return this.cosObject.GetText("/Subj", "");
            }

            set
            {
                if (value != this.Subject)
                {
                    this.cosObject.SetString("/Subj", value);
                    NotifyPropertyChanged("Subject");
                }
            }
        }

        public PDFAnnotation InReplyTo
        {
            get { return this.inReplyTo; }
            set
            {
                // This guard ends the round trip with the reply collection: Replies.Add re-enters
                // InsertItem, which sees the link already set.
                if (value != this.InReplyTo)
                {
                    // The field is assigned before Replies.Add so that the re-entrant InsertItem
                    // sees the link already in place.
                    this.inReplyTo = value;

                    if (this.inReplyTo == null)
                    {
                        // Clearing removes only the two keys; the old parent's Replies and the
                        // page list are left as they are.
                        this.cosObject.RemoveEntry("/IRT");
                        this.cosObject.RemoveEntry("/RT");
                    }
                    else
                    {
                        this.cosObject.SetEntry("/IRT", value.GetIndirectReference());
                        // /RT /R marks the entry as a reply. The Hidden flag and the copied
                        // rectangle make the reply share the parent's place without being drawn.
                        this.cosObject.SetNameEntry("/RT", "/R");
                        this.Flags |= PDFAnnotationFlags.Hidden;
                        this.PDFRectangle = this.inReplyTo.PDFRectangle;
                        value.Replies.Add(this);

                        // The reply joins the parent's page only when the parent has a page and
                        // the reply is not yet listed there.
                        if (value.Page != null && value.Page.Annotations.IndexOf(this) == -1)
                            value.Page.Annotations.Add(this);
                    }
                }
            }
        }

        /// <summary>
        /// Events from this annotation's replies are re-raised on its parent's Replies, so changes
        /// deep in a thread also surface one level up.
        /// </summary>
        protected override void OnRepliesCollectionChanged(object sender, PDFCollectionChangedEventArgs<PDFMarkupAnnotation> e)
        {
            if (this.inReplyTo != null)
                this.inReplyTo.Replies.RaiseCollectionChanged(e);
        }

        public void ShowPopup(bool showPopup)
        {
            PDFCosObject popUpCosObj = this.cosObject["/Popup"] as PDFCosObject;

            // There is nothing to do when no popup exists and hiding is requested, or when /Open
            // already matches the request.
            if (popUpCosObj == null && !showPopup)
                return;

            bool popUpIsVisible = false;

            if (popUpCosObj != null)
                popUpIsVisible = popUpCosObj.Dictionary.GetBool("/Open", false);

            if ((!popUpIsVisible && !showPopup) || (popUpIsVisible && showPopup == true))
                return;

            if (showPopup == true && popUpCosObj == null)
            {
                double[] pageMediaBox = this.Page.GetMediaBox();
                // The default popup is 180 by 120, just right of the media box, with its top at
                // the annotation's top. For media box [0 0 612 792] and URY 700, the popup is [612
                // 580 792 700].
                double[] popUpBounds = new double[] { pageMediaBox[2], this.PDFRectangle.URY - 120, pageMediaBox[2] + 180, this.PDFRectangle.URY };

                // With no rotation the default stays. At 270 the popup is placed at the
                // annotation's left x below y 0; at 90 at its right x at the media-box top; at 180
                // at x 0..180 with its top at mediaBox[1] + LLY.
                switch (this.Page.Rotation)
                {
                    case PDFPageRotation.Rotate270Degrees:
                        popUpBounds = new double[] { this.PDFRectangle.LLX, -120, this.PDFRectangle.LLX + 180, 0 };
                        break;

                    case PDFPageRotation.Rotate90Degrees:
                        popUpBounds = new double[] { this.PDFRectangle.URX, pageMediaBox[3] - 120, this.PDFRectangle.URX + 180, pageMediaBox[3] };
                        break;

                    case PDFPageRotation.Rotate180Degrees:
                        popUpBounds = new double[] { 0, pageMediaBox[1] + this.PDFRectangle.LLY - 120, 180, pageMediaBox[1] + this.PDFRectangle.LLY };
                        break;
                }

                popUpCosObj = new PDFCosObject();
                this.cosObject["/Popup"] = popUpCosObj;

                // The popup points back to this annotation through /Parent, while this annotation
                // reaches the popup through /Popup.
                popUpCosObj.Dictionary["/Parent"] = this.GetIndirectReference();
                popUpCosObj.Dictionary.SetNameEntry("/Subtype", "/Popup");
                popUpCosObj.Dictionary.SetNumberArray("/Rect", popUpBounds);

                // The cast requires CreateAnnotation to return a PDFPopupAnnotation for /Subtype
                // /Popup; any other type throws InvalidCastException.
                PDFPopupAnnotation popUp = (PDFPopupAnnotation)PDFAnnotation.CreateAnnotation(popUpCosObj);
                popUp.Parent = this;

                this.Page.Annotations.Add(popUp);
            }

            // An existing popup only has /Open toggled; its /Rect is left unchanged.
            popUpCosObj.Dictionary.SetBool("/Open", showPopup);
            NotifyPropertyChanged("Popup");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // It adds no fields of its own, only the base data.
            base.GetObjectData(info, context);
        }
    }
}
