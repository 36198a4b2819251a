#region Using Directives

using System;
using GARSALIX.Components.PDFEngine.PDFObjects;

#endregion

namespace PdfFonts
{
	/// <summary>
	/// FontInfo Class
	/// </summary>
	internal class FontInfo
	{
		private  string fontName;

		private  string encoding;

		private  double fontSize;

		private  PDFCosObject cosObject;

		private  PdfFont resource;

		/// <summary>
		/// Method
		/// </summary>
		/// <returns>String</returns>
		public string GetFontName()
		{
			return this.fontName;
		} //End Method
      
		/// <summary>
		/// Method
		/// </summary>
		/// <param name="value">String</param>
		public void SetFontName(string value)
		{
			this.fontName = value;
		} //End Method
      
		/// <summary>
		/// Method
		/// </summary>
		/// <returns>String</returns>
		public string GetEncoding()
		{
			return this.encoding;
		} //End Method
      
		/// <summary>
		/// Method
		/// </summary>
		/// <param name="value">String</param>
		public void SetEncoding(string value)
		{
			this.encoding = value;
		} //End Method
      
		/// <summary>
		/// Method
		/// </summary>
		/// <returns>double</returns>
		public double FontSize
		{
	        get
	           {
				  return this.fontSize;
		       }
		}
      
		/// <summary>
		/// Method
		/// </summary>
		/// <param name="value">double</param>
		public void SetFontSize(double value)
		{
			this.fontSize = value;
		} //End Method
      
		/// <summary>
		/// Method
		/// </summary>
		/// <returns>PDFCosObject</returns>
		internal PDFCosObject GetCosObject()
		{
			return this.cosObject;
		} //End Method
      
		/// <summary>
		///  Method
		/// </summary>
		/// <param name="value">PDFCosObject</param>
		internal void SetCosObject(PDFCosObject value)
		{
			this.cosObject = value;
		} //End Method
      
		/// <summary>
		/// Method
		/// </summary>
		/// <returns>PdfFont</returns>
		internal PdfFont GetResource()
		{
			return this.resource;
		} //End Method
      
		/// <summary>
		/// Method
		/// </summary>
		/// <param name="value">PdfFont</param>
		internal void SetResource(PdfFont value)
		{
			this.resource = value;
		} //End Method
      
		/// <summary>
		/// Method
		/// </summary>
		/// <returns>double</returns>
		public double GetCapHeight()
		{				
			// Returns 0 when there is no source object, no descriptor, or a non-Type1 font without
			// a descriptor.
			double num2 = 0;
			if(this.cosObject != null)
			{
				// Subtype is read only to pick the built-in table when the font has no descriptor.
				string str = ((PDFDictionary ) this.cosObject.Dictionary).GetText("/Subtype", "");
				PDFDictionary dictionary1 = (this.cosObject.Dictionary).GetDictionary("/FontDescriptor", null);
				if(dictionary1 != null)
				{
					num2 = dictionary1.GetReal("/CapHeight", 0d);
					// A missing or zero CapHeight falls back to Ascent, which may also be 0.
					if(num2 == 0)
					{
						num2 = dictionary1.GetReal("/Ascent", 0d);
					} //End IF   
				}
				else if(str == "/Type1")
				{
					// Stays 0 when BaseFont is empty or matches no entry, so the first table
					// entry's cap height is used as the default.
					int num3 = 0;
					string str1 = ((PDFDictionary ) this.cosObject.Dictionary).GetText("/BaseFont", "");
					if(str1.Length > 0)
					{
						// Drops the leading "/" of the name object so it matches the plain names
						// in App.Fonts.GlyphListTable.StandardFontPatterns.
						str1 = str1.Substring(1);
						for(int num1 = 0; num1 < App.Fonts.GlyphListTable.StandardFontPatterns.Length; num1++)
						{
							// The "*" suffix keeps a name from matching a longer name it is only a
							// prefix of; table entries are expected to end each name with "*".
							if(App.Fonts.GlyphListTable.StandardFontPatterns[num1].IndexOf(str1 + "*") != -1)
							{
								num3 = num1;
								break;
							}
						} //End For 
					}//End IF   
					// Assumes CapHeights is indexed in step with FontNames.
					num2 = App.Fonts.GlyphListTable.StandardCapHeights[num3];
				}
			}
			return num2;
		} //End Method
   } //End Class
} //End Namespace
