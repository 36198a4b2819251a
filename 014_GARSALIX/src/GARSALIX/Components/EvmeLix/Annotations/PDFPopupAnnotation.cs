using System;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;

namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// The PDFPopupAnnotation class is used to present a pop-up annotation.
	/// </summary>
	[Serializable()]
	public class PDFPopupAnnotation : PDFAnnotation, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Parent is set only by internal code, not stored in the dictionary, and is not part of
		/// the serialized data shown.
		/// </summary>
		PDFMarkupAnnotation parent;
		/// <summary>
		/// Initializes a new instance of the PDFPopupAnnotation class.
		/// </summary>
		public PDFPopupAnnotation()
		{
			GetAnnotationDictionary().SetNameEntry("/Subtype", "/Popup");
			annotationType = PDFAnnotationType.Popup;
		}

		/// <summary>
		/// Initializes a new instance of the PDFAnnotation class.
		/// </summary>
		/// <param name="dictionary">Cos object dictionary.</param>
		internal PDFPopupAnnotation(PDFCosObject dictionary)
			: base(dictionary)
		{
			annotationType = PDFAnnotationType.Popup;
		}

		/// <summary>
		/// Used during de-serialization.
		/// </summary>
		protected PDFPopupAnnotation(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			annotationType = PDFAnnotationType.Popup;
		}

		/// <summary>
		/// Gets the parent markup annotatin.
		/// </summary>
		public PDFMarkupAnnotation Parent
		{
			get
			{
				return parent;
			}
			// Only internal code links a popup to its markup annotation; callers cannot reassign
			// it.
			internal set
			{
				parent = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the pop-up annotation shall initially be displayed open.
		/// </summary>
		public bool Open
		{
			get
			{
				// A missing /Open entry means the popup starts closed.
				return GetAnnotationDictionary().GetBool("/Open", false);
			}
			set
			{
				// The key is written only when the value changes, so a file without /Open stays
				// unchanged when false is assigned.
				if (value != Open)
				{
					GetAnnotationDictionary().SetBool("/Open", value);
					NotifyPropertyChanged("Open");
				}
			}
		}

		/// <summary>
		/// Populates the SerializationInfo with the data needed to serialize the popup annotation.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
	}
}
