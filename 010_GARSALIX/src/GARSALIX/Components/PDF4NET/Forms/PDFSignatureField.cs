/*
 * Exposes a signature form field whose single dictionary holds both field keys and widget
 * annotation keys. The public constructor builds that dictionary, and the internal one wraps an
 * existing object and reads back its /Lock and /V entries. Setting Signature writes or removes /V
 * and then rebuilds the first widget's appearance. Setting LockFieldAction writes or removes
 * /Lock.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Security;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents a signature form field in a PDF document.
    /// </summary>
    public class PDFSignatureField : PDFField
    {
        /// <summary>
        /// These wrap /V and /Lock, and the property setters keep them in step with the dictionary.
        /// </summary>
        PDFDigitalSignature signature = null;
        PDFSignatureLockFieldAction lockFieldAction = null;

        /// <summary>
        /// Initializes a new instance of the PDFSignatureField class.
        /// </summary>
        /// <param name="name">The name of the field.</param>
        public PDFSignatureField(string name)
            : base(name)
        {
            // The new field merges field and widget in one dictionary: /FT /Sig and /T sit beside
            // the /Annot, /Widget, /Rect and /F entries.
            ValidateName(name);
            Type = PDFFieldType.Signature;
            FieldObject.Dictionary.AddName("/FT", "/Sig");
            FieldObject.Dictionary.AddString("/T", name);
            FieldObject.Dictionary.AddName("/Type", "/Annot");
            FieldObject.Dictionary.AddName("/Subtype", "/Widget");
		    var rect = new PDFArray(new double[] {0, 0, 0, 0});
            FieldObject.Dictionary.AddIndirect("/Rect", rect);
			FieldObject.Dictionary.AddNumber("/F", (int) PDFAnnotationFlags.Print);
            TopParentObject = PDFObjectsHelper.GetTopParentObject(FieldObject);

            InitDefaults();
        }

        /// <summary>
        /// Loading path: each wrapper is created only when its key is present, so a missing /Lock
        /// or /V leaves it null.
        /// </summary>
        internal PDFSignatureField(string name, PDFCosObject fieldObject, bool isPageExtraction)
            : base(name)
        {
            Type = PDFFieldType.Signature;
            FieldObject = fieldObject;
            PDFCosObject rawLockAction = FieldObject.Dictionary.GetValue("/Lock", (PDFCosObject)null);
            if (rawLockAction != null)
                lockFieldAction = new PDFSignatureLockFieldAction(rawLockAction);
            // The top parent is resolved here only for page extraction.
            if (isPageExtraction)
                TopParentObject = PDFObjectsHelper.GetTopParentObject(FieldObject);
            PDFCosObject signatureObject = FieldObject.Dictionary.GetValue("/V", (PDFCosObject)null);
            if (signatureObject != null)
                signature = new PDFDigitalSignature(signatureObject);

            InitDefaults();
        }

        /// <summary>
        /// Gets or sets a digital signature.
        /// </summary>
        public PDFDigitalSignature Signature
        {
            get { return signature; }
            set
            {
                // Null removes /V. Otherwise the signature object is stored through
                // AddNotIndirect, and either way the appearance is rebuilt at once.
                signature = value;
                if (signature == null)
                    FieldObject.Dictionary.Remove("/V");
                else
                    FieldObject.Dictionary.AddNotIndirect("/V", signature.SignatureObject);

                CreateAppearance();
            }
        }

        /// <summary>
        /// Gets or sets an action to lock the other form fields only after signing. 
        /// </summary>
        public PDFSignatureLockFieldAction LockFieldAction
        {
            get { return lockFieldAction; }
            set
            {
                lockFieldAction = value;
                if (lockFieldAction == null)
                    FieldObject.Dictionary.Remove("/Lock");
                else
                    FieldObject.Dictionary["/Lock"] = lockFieldAction.RawLockAction;
            }
        }

        /// <summary>
        /// Re-creates an appearance stream on the signature request.
        /// </summary>
        protected internal override void CreateAppearance()
        {
            // Only Widgets[0] is used. Without a signature, its appearance is cleared; otherwise
            // the widget rebuilds it from the signature.
            PDFSignatureWidget signatureWidget = Widgets[0] as PDFSignatureWidget;
            if (signature == null)
            {
                signatureWidget.Appearance = null;
                return;
            }
            else
            {
                signatureWidget.UpdateAppearance();
            }
        }
    }
}
