/*
 * Wraps a 3D annotation whose /3DD entry holds the 3D stream and whose /3DA entry holds the
 * activation settings. The reading constructor turns each entry into a wrapper object. The Stream
 * and Activation setters write the wrapper's object back under the same key, or remove the key
 * when given null.
 */
using GARSALIX.Components.PDF4NET.Cos;



namespace GARSALIX.Components.PDF4NET.Annotations
{
	public class PDF3DAnnotation : PDFAnnotation
	{
		private PDF3DStream threeDData;
		private PDF3DActivation divertionPolicy;
		public PDF3DAnnotation()
		{
			RawAnnotation["/Subtype"] = "/3D";
			annotationType = PDFAnnotationType._3D;
		}
		internal PDF3DAnnotation(PDFCosObject rawAnnotation):base(rawAnnotation)
		{
			PDFCosObject threeDData = RawAnnotation.GetValueOrDefault<PDFCosObject>("/3DD", null);
			if(threeDData == null)
			{
				// If /3DD is stored as a direct dictionary rather than an object, it is wrapped in
				// a new object and written back under /3DD, so the annotation and the stream
				// wrapper refer to the same object.
				PDFDictionary threeDDataD = RawAnnotation.GetValueOrDefault<PDFDictionary>("/3DD", null);
				if(threeDDataD != null)
				{
					threeDData = new PDFCosObject(threeDDataD);
					this.RawAnnotation["/3DD"] = threeDData;
				}
			}
			// Without a /3DD entry in either form, Stream stays null.
			if(threeDData != null)
			{
				this.threeDData = new PDF3DStream(threeDData);
			}

			PDFCosObject divertionPolicy = RawAnnotation.GetValueOrDefault<PDFCosObject>("/3DA", null);
			if(divertionPolicy == null)
			{
				// Same fallback as for /3DD, applied to the /3DA activation entry.
				PDFDictionary divertionPolicyD = RawAnnotation.GetValueOrDefault<PDFDictionary>("/3DA", null);
				if(divertionPolicyD != null)
				{
					divertionPolicy = new PDFCosObject(divertionPolicyD);
					this.RawAnnotation["/3DA"] = divertionPolicy;
				}
			}
			if(divertionPolicy != null)
			{
				this.divertionPolicy = new PDF3DActivation(divertionPolicy);
			}
			
		}
		/// <summary>
		/// Gets or sets the appearance of the annotation.
		/// </summary>
		public override PDFAnnotationAppearance Appearance
		{
			get
			{
				return appearance;
			}
			// Like the base setter this clears isStandardAppearance, so rotation or colour
			// changes keep a user-supplied appearance.
			set
			{
				if(appearance != value)
				{
					appearance = value;
					if(appearance != null)
					{
						isStandardAppearance = false;
						PDFDictionary appearanceDic = new PDFDictionary();
						appearanceDic["/N"] = appearance.GraphicsContainerObject;
						RawAnnotation["/AP"] = appearanceDic;
					}
					else
					{
						RawAnnotation.RemoveElement("/AP");
					}
				}
			}
		}
		public PDF3DStream Stream
		{
			get
			{
				return threeDData;
			}
			set
			{
				threeDData = value;
				if(threeDData != null)
				{
					RawAnnotation["/3DD"] =  threeDData.EntityObject;
				}
				else
				{
					RawAnnotation.RemoveElement("/3DD");
				}
			}
		}
		public PDF3DActivation Activation
		{
			get
			{
				return divertionPolicy;
			}
			set
			{
				divertionPolicy = value;
				if(divertionPolicy != null)
				{
				RawAnnotation["/3DA"] =  divertionPolicy.EntityObject;
				}
				else
				{
					RawAnnotation.RemoveElement("/3DA");
				}
			}
		}
	}
	

}
