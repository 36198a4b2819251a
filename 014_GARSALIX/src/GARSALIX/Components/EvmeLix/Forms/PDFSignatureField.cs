/*
 * Wraps a PDF signature form field. The public constructor builds a new widget-annotation
 * dictionary, while the internal one adopts a loaded object and picks up any /Lock and /V entries.
 * Both constructors set the shadow object, if any, before calling CreateWidgets. The Signature and
 * LockFieldAction setters keep their cached fields and the /V and /Lock entries of the same
 * dictionary in step, and null removes the entry. CreateAppearance reads the cached signature to
 * decide whether the first widget gets an appearance.
 */
using System;
using GARSALIX.Components.PDFEngine.PDFObjects;
using FormFieldBindings;

namespace GARSALIX.Components.EvmeLix.Forms
{
	/// <summary>
	/// PDFSignatureField object.
	/// </summary>
    public class PDFSignatureField : PDFField
	{
		/// <summary>
		/// Mirrors the /V entry. CreateAppearance tests this field, not the dictionary, so /V
		/// should change only through Signature.
		/// </summary>
		PDFDigitalSignature signature;
		PDFSignatureLockFieldAction lockFieldAction;

		/// <summary>
		/// Creates a new PDFSignatureField object.
		/// </summary>
		/// <param name="name"></param>
		public PDFSignatureField(string name) : base(name)
		{
			ValidateName(name);

			this.Type = PDFFieldType.Signature;
			
			GetCosObject().Dictionary.SetNameEntry("/FT", "/Sig");
			GetCosObject().Dictionary.SetString("/T", name);
			GetCosObject().Dictionary.SetNameEntry("/Type", "/Annot");
			GetCosObject().Dictionary.SetNameEntry("/Subtype", "/Widget");
			
			// Four zeros give a zero-area /Rect, so the new field takes no room on the page until
			// a rectangle is set.
			PDFArray rect = new PDFArray(new double[4]);
			
			GetCosObject().Dictionary.SetArray("/Rect", rect);
			
			// In PDF annotation flags, the value 4 is the Print bit.
			GetCosObject().Dictionary.SetInt("/F", 4);
			
			// Called only after every entry above is written, so BuildFieldHierarchy receives the
			// completed dictionary.
			SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(GetCosObject()));

            CreateWidgets();
		}

		/// <summary>
		/// Adopts an already loaded field object. Unlike the public constructor, it calls no
		/// ValidateName and writes no default entries. createWidget decides whether a shadow object
		/// is built.
		/// </summary>
		internal PDFSignatureField(string name, PDFCosObject cosObject, bool createWidget) : base(name)
		{
			Type = PDFFieldType.Signature;

			AttachCosObject(cosObject);

            PDFCosObject lockObject = GetCosObject().Dictionary.GetCosObject("/Lock", null); 

            if (lockObject != null)
            {
                // Wraps the existing /Lock object so LockFieldAction returns it without a separate
                // load.
                lockFieldAction = new PDFSignatureLockFieldAction(lockObject);
            }

			if (createWidget)
			{
				SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(GetCosObject())); 
			}

			// An existing /V value is wrapped, and the wrapper's SignatureDictionary takes its place
			// under /V.
			PDFCosObject digitalSignature = GetCosObject().Dictionary.GetCosObject("/V", null); 

            if (digitalSignature != null)
            {
                signature = new PDFDigitalSignature(digitalSignature);
                GetCosObject().Dictionary.SetCosObject("/V", signature.GetCosObject());
            }
            
            CreateWidgets();
		}

		/// <summary>
		/// Gets or sets the digital signature object of this signature field.
		/// </summary>
		public PDFDigitalSignature Signature
		{
			get { return signature; }
			
			set 
			{
                signature = value;

                // The dictionary is updated before the widgets are notified, so any widget that
                // reacts to the notice reads the new /V.
                if (signature == null)
                {
                    GetCosObject().Dictionary.RemoveEntry("/V");
                }
                else
                {
                    GetCosObject().Dictionary.SetCosObject("/V", signature.GetCosObject());
                }

                for (int i = 0; i < Widgets.Count; ++i)
                {
                    Widgets[i].NotifyPropertyChanged("Signature", true);
                }
			}
		}

		/// <summary>
		/// Gets or sets the lock field action object for this signature field.
		/// </summary>
		public PDFSignatureLockFieldAction LockFieldAction
		{
			get { return lockFieldAction; }
			
			set 
			{ 
				lockFieldAction = value;
				
				if (lockFieldAction == null)
				{
					GetCosObject().Dictionary.RemoveEntry("/Lock");
				}
				else
				{
					// Unlike Signature, changing the lock action sends no notice to the widgets.
					GetCosObject().Dictionary["/Lock"] = lockFieldAction.GetCosObject();
				}
			}
		}

		/// <summary>
		/// Creates the field appearance.
		/// </summary>
        protected internal override void CreateAppearance()
		{
			// Only the first widget is used. A null signature clears its appearance instead of
			// building one.
			PDFSignatureWidget widget = Widgets[0] as PDFSignatureWidget;

            if (signature == null)
			{
				widget.Appearance = null;
			}
			else
			{
				widget.CreateAppearance();
			}
		}
	}
}
