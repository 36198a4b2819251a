/*
 * Models a signature form field, the lock action kept under its /Lock entry, and the widget that
 * draws its visible appearance. The public constructor builds a new field dictionary that also
 * carries widget annotation entries and a solid 1-point border. The internal constructor wraps a
 * loaded dictionary, picks up any /Lock dictionary and turns /V into a signature object only for
 * three known subfilters. Setting Signature writes /V and calls CreateAppearance, which clears the
 * first widget's normal appearance or has its ProcessStub draw lines of contact info, reason,
 * location and signing date. The lock action reads and writes /Action and /Fields directly in its
 * own dictionary.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Annotations;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Forms {
    /// <summary>
    /// Represents a signature field that holds a digital signature.
    /// </summary>
    public class PDFSignatureField : PDFField {
        /// <summary>
        /// Null when no signature was assigned or when the loaded /V has no recognised subfilter.
        /// </summary>
        private PDFBaseDigitalSignature signature;
        /// <summary>
        /// Null when the loaded dictionary has no /Lock dictionary or none was assigned.
        /// </summary>
        private PDFSignatureLockFieldAction lockFieldAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFSignatureField"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public PDFSignatureField(string name)
            : base(name) {
            this.RemoveCondition(name);
            this.Type = PDFFieldType.Signature;
            this.CleanProject[PDFNames.FT] = PDFNames.Sig;
            this.CleanProject[PDFNames.T] = new PDFCosString(name);
            // The field dictionary itself also gets /Type /Annot and /Subtype /Widget.
            this.CleanProject[PDFNames.Type] = PDFNames.Annot;
            this.CleanProject[PDFNames.Subtype] = PDFNames.Widget;
            this.CleanProject[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            this.CleanProject[PDFNames.F] = new PDFCosNumber(4d);

            // Border style /S (solid) with width 1.
            PDFCosDictionary bs = new PDFCosDictionary();
            bs[PDFNames.S] = PDFNames.S;
            bs[PDFNames.W] = new PDFCosNumber(1d);
            this.CleanProject[PDFNames.BS] = bs;

            FindTreeNode = MethodSerializer.ClearEditor(this.CleanProject);
            this.SplitSymbol();
        }

        internal PDFSignatureField(string formFields, PDFCosDictionary cosDictionary, bool isMerged)
            : base(formFields) {
            this.Type = PDFFieldType.Signature;
            this.CleanProject = cosDictionary;

            // A /Lock entry that is missing or not a dictionary leaves LockFieldAction null.
            PDFCosDictionary lockDict = this.CleanProject[PDFNames.Lock] as PDFCosDictionary;
            if (lockDict != null)
                this.lockFieldAction = new PDFSignatureLockFieldAction(lockDict);

            if (isMerged)
                FindTreeNode = MethodSerializer.ClearEditor(this.CleanProject);

            PDFCosDictionary value = this.CleanProject[PDFNames.V] as PDFCosDictionary;
            if (value != null) {
                // A missing /SubFilter yields "", so it matches none of the names below; a
                // subfilter such as "/adbe.x509.rsa_sha1" also leaves the signature null.
                string subFilter = value.GetKeyValueAsString(PDFNames.SubFilter, "");
                if (subFilter == "/adbe.pkcs7.detached" || subFilter == "/adbe.pkcs7.sha1" || subFilter == "/ETSI.CAdES.detached")
                    this.signature = new PDFComputedDigitalSignature(value);
            }

            SplitSymbol();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the signature.
        /// </summary>
        /// <value>The signature.</value>
        public PDFBaseDigitalSignature Signature {
            get { return signature; }
            set {
                // Assigning null writes null into /V; otherwise the signature's ClearEditor value
                // is stored there.
                signature = value;
                if (signature == null)
                    CleanProject[PDFNames.V] = null;
                else
                    CleanProject[PDFNames.V] = signature.ClearEditor;
                // The appearance is rebuilt on every assignment, null included.
                CreateAppearance();
            }
        }

        public PDFSignatureLockFieldAction LockFieldAction {
            get { return lockFieldAction; }
            set {
                // Null writes null into /Lock; otherwise the action's CosDictionary is stored
                // under /Lock.
                lockFieldAction = value;
                if (lockFieldAction == null)
                    CleanProject[PDFNames.Lock] = null;
                else
                    CleanProject[PDFNames.Lock] = lockFieldAction.CosDictionary;
            }
        }
        #endregion

        /// <summary>
        /// Creates the field appearance.
        /// </summary>
        protected internal override void CreateAppearance() {
            // Only the first widget receives an appearance.
            PDFSignatureWidget widget = (PDFSignatureWidget)this.Widgets[0];

            if (this.signature == null) {
                widget.NormalAppearance = null;
                return;
            }

            // ProcessStub reads Signature again through the widget's field, so the field must
            // already hold the non-null signature.
            widget.ProcessStub();
        }

    }
    /// <summary>
    /// This class is used to define lock action to a signature field.
    /// </summary>
    public class PDFSignatureLockFieldAction {
        /// <summary>
        /// Every property of the action reads and writes this dictionary.
        /// </summary>
        PDFCosDictionary cosDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFSignatureLockFieldAction"/> class.
        /// </summary>
        public PDFSignatureLockFieldAction()
            : this(new PDFCosDictionaryContainer()) {
            // A new action has /Type /SigFieldLock and /Action /All.
            this.cosDictionary[PDFNames.Type] = PDFNames.SigFieldLock;
            this.cosDictionary[PDFNames.Action] = PDFNames.All;
        }

        internal PDFSignatureLockFieldAction(PDFCosDictionary cosDictionary) {
            this.cosDictionary = cosDictionary;
        }

        internal PDFCosDictionary CosDictionary {
            get { return this.cosDictionary; }
        }


        #region Properties
        /// <summary>
        /// Gets or sets the type of the lock field mode.
        /// </summary>
        /// <value>The type of the lock.</value>
        public PDFSignatureLockFieldMode SignatureLockType {
            get {
                PDFSignatureLockFieldMode lockModel = PDFSignatureLockFieldMode.All;
                // Any /Action value other than the three names below maps to All, because
                // lockModel starts as All.
                string type = this.cosDictionary.QuoteContext("/Action", "/All");
                if (type == "/All") {
                    lockModel = PDFSignatureLockFieldMode.All;
                } else if (type == "/Exclude") {
                    lockModel = PDFSignatureLockFieldMode.Exclude;
                } else if (type == "/Include") {
                    lockModel = PDFSignatureLockFieldMode.Include;
                }
                return lockModel;
            }
            // The enum member name gets a leading slash, so Exclude is written as /Exclude, which
            // the getter matches again.
            set { cosDictionary[PDFNames.Action] = new PDFCosName("/" + value.ToString()); }
        }

        /// <summary>
        /// Gets or sets the fields to be locked by PDFSignatureLockFieldAction.
        /// </summary>
        /// <value>The fields.</value>
        public string[] Fields {
            get {
                List<string> fieldsList = new List<string>();
                // A missing /Fields entry, or one that is not an array, yields an empty array
                // rather than null.
                PDFCosArray fields = this.cosDictionary[PDFNames.Fields] as PDFCosArray;
                if (fields != null) {
                    for (int i = 0; i < fields.Length; i++) {
                        fieldsList.Add(fields.GetElementAsString(i));
                    }
                }
                return fieldsList.ToArray();
            }
            set {
                // Null writes null into /Fields, while an empty array writes an empty PDF array.
                if (value == null) {
                    this.cosDictionary[PDFNames.Fields] = null;
                    return;
                }

                PDFCosArray fields = new PDFCosArray();
                for (int i = 0; i < value.Length; i++) {
                    fields.Add(new PDFCosString(value[i]));
                }

                this.cosDictionary[PDFNames.Fields] = fields;
            }
        }
        #endregion
    }

    /// <summary>
    /// This class defines the signature widget.
    /// </summary>
    public class PDFSignatureWidget : PDFFieldWidget {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFSignatureWidget"/> class.
        /// </summary>
        public PDFSignatureWidget() {
        }

        internal PDFSignatureWidget(PDFCosDictionary dictionary)
            : base(dictionary) {
        }

        internal PDFSignatureField SignatureField {
            // Null when the widget's Field is not a PDFSignatureField.
            get { return this.Field as PDFSignatureField; }
        }

        #region ProcessStubs
        internal override void ProcessStub() {
            if (this.SignatureField.Signature == null)
                return;

            // The ClearConnection rectangle sets the size of the appearance.
            PDFStandardRectangle rect = this.ClearConnection;
            int rotation = this.Rotation;
            double width = rect.Width;
            double height = rect.Height;

            // A quarter turn swaps the sides: a 200x50 rectangle with rotation 90 gives a 50x200
            // appearance.
            if (rotation == 90 || rotation == 270 || rotation == -90 || rotation == -270) {
                double swap = width;
                width = height;
                height = swap;
            }

            // The appearance is replaced before the size check, so a zero-sized widget ends up
            // with an empty appearance.
            this.NormalAppearance = new PDFAnnotationAppearance(width, height);

            if (width == 0 || height == 0)
                return;

            // The array from EnableActivity becomes the /Matrix of the appearance stream.
            PDFCosArray array = EnableActivity();
            this.appearance.ContentStreamContainer[PDFNames.Matrix] = array;

            PDFStandardFont stdFont = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
            PDFBrush brush = new PDFBrush(this.TextColor == null ? new PDFRgbColor(0x00, 0x00, 0x00) : this.TextColor);

            // A line is left empty when its source is null or empty, and empty lines are skipped
            // when drawing.
            string name = string.IsNullOrEmpty(this.SignatureField.Signature.ContactInfo) ? "" : "Digitally signed by " + this.SignatureField.Signature.ContactInfo;
            string reason = string.IsNullOrEmpty(this.SignatureField.Signature.Reason) ? "" : "Reason: " + this.SignatureField.Signature.Reason;
            string location = string.IsNullOrEmpty(this.SignatureField.Signature.Location) ? "" : "Location: " + this.SignatureField.Signature.Location;
            string date = "";
            // The date line exists only when /M in the signature dictionary is a string; it is
            // converted by DomainFactory.ClearEditor and formatted with the invariant culture.
            if (this.SignatureField.Signature.ClearEditor[PDFNames.M] is PDFCosString) {
                date = String.Format(CultureInfo.InvariantCulture, "{0}", DomainFactory.ClearEditor(((PDFCosString)this.SignatureField.Signature.ClearEditor[PDFNames.M]).Value));
            }

            double widthName = stdFont.DisposeReference(name);
            double widthReason = stdFont.DisposeReference(reason);
            double widthLocation = stdFont.DisposeReference(location);
            double widthDate = stdFont.DisposeReference(date);

            // The text form is as wide as the widest line plus 2, using widths measured at font
            // size 10; widths 80, 120, 60 and 95 give 122.
            double maxWith = Math.Max(Math.Max(Math.Max(widthName, widthReason), widthLocation), widthDate) + 2;

            PDFFormXObject signer = new PDFFormXObject(maxWith, 40);
            // The text form is named /n2 and the empty template below is named /n0.
            signer.ContentStreamContainer[PDFNames.Name] = new PDFCosName("/n2");

            // Each drawn line moves pos down by 10, so up to four lines land at y 1, 11, 21 and 31
            // in the 40-high form.
            double pos = 1;

            if (name != "") {
                signer.Canvas.DrawString(name, stdFont, brush, 1, pos);
                pos += 10;
            }

            if (reason != "") {
                signer.Canvas.DrawString(reason, stdFont, brush, 1, pos);
                pos += 10;
            }

            if (location != "") {
                signer.Canvas.DrawString(location, stdFont, brush, 1, pos);
                pos += 10;
            }

            if (date != "") {
                signer.Canvas.DrawString(date, stdFont, brush, 1, pos);
                pos += 10;
            }

            PDFFormXObject emptyTemplate = new PDFFormXObject(maxWith, 40);
            emptyTemplate.ContentStreamContainer[PDFNames.Name] = new PDFCosName("/n0");

            // Both forms are stretched into a 100x100 form, with the empty template drawn first so
            // the text lies on top.
            PDFFormXObject normalAppearance = new PDFFormXObject(100, 100);
            normalAppearance.Canvas.DrawFormXObject(emptyTemplate, 0, 0, normalAppearance.Width, normalAppearance.Height);
            normalAppearance.Canvas.DrawFormXObject(signer, 0, 0, normalAppearance.Width, normalAppearance.Height);

            // The 100x100 form is then stretched to the widget's width and height, after any
            // rotation swap.
            this.appearance.Canvas.DrawFormXObject(normalAppearance, 0, 0, width, height);
        }
        #endregion
    }
}
