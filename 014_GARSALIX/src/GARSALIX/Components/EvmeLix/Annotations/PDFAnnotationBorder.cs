using System.ComponentModel;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// An annotation's border style dictionary (/BS): width (/W), style (/S) and dash pattern
	/// (/D). Changes are reported through PropertyChanged.
	/// </summary>
	public class PDFAnnotationBorder : INotifyPropertyChanged
	{
		private static readonly string[] StyleNames = { "/S", "/D", "/B", "/I", "/U" };

		internal PDFDictionary InternalDictionary;

		public event PropertyChangedEventHandler PropertyChanged;

		public PDFAnnotationBorder()
		{
			this.InternalDictionary = new PDFDictionary();
			this.InternalDictionary.SetNameValue("/Type", "/Border");
			this.InternalDictionary.SetNumber("/W", 1);
			this.InternalDictionary.SetNameValue("/S", "/S");
		}

		internal PDFAnnotationBorder(PDFDictionary borderDictionary)
		{
			this.InternalDictionary = borderDictionary;
		}

		/// <summary>
		/// Border width in points; a missing /W means 1.
		/// </summary>
		public double Width
		{
			get
			{
				PDFNumber width = this.InternalDictionary["/W"] as PDFNumber;
				return width == null ? 1.0 : width.Value;
			}
			set
			{
				this.InternalDictionary.SetNumber("/W", value);
				this.OnPropertyChanged("Width");
			}
		}

		public PDFBorderStyle Style
		{
			get
			{
				PDFName style = this.InternalDictionary["/S"] as PDFName;
				int index = style == null ? 0 : System.Array.IndexOf(StyleNames, style.Value);
				return index < 0 ? PDFBorderStyle.Solid : (PDFBorderStyle)index;
			}
			set
			{
				this.InternalDictionary.SetNameValue("/S", StyleNames[(int)value]);
				this.OnPropertyChanged("Style");
			}
		}

		public double[] DashPattern
		{
			get
			{
				PDFArray dash = this.InternalDictionary["/D"] as PDFArray;
				return dash == null ? new double[] { 3 } : dash.ToFloatArray();
			}
			set
			{
				this.InternalDictionary.SetArray("/D", new PDFArray(value));
				this.OnPropertyChanged("DashPattern");
			}
		}

		private void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
