namespace GARSALIX.Components.PDF4NET.Forms {
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Graphics.Shapes;
    /// <summary>
    /// Gets the normal appearance of the signature annotation of the actual widget annotation.
    /// </summary>
    public class PDFSignatureAppearance : PDFFieldAppearance
    {
		#region Fields
		protected PDFFormXObject n2Appearance;
		#endregion
        /// <summary>
        /// Leaves n2Appearance null, so Canvas throws until N2Appearance is assigned.
        /// </summary>
        internal PDFSignatureAppearance()
        {
        }

		/// <summary>
		/// Initializes a new instance of the PDFSignatureAppearance class.
		/// </summary>
		/// <param name="widgetAnnotation">The widget annotation the appearance belongs to.</param>
		internal PDFSignatureAppearance(PDFWidgetAnnotation widgetAnnotation)
			: base(widgetAnnotation)
		{
			this.n2Appearance = new PDFFormXObject();
		}
		#region Properties
		/// <summary>
		/// Gets or sets the form object that holds the signature appearance layer.
		/// </summary>
		internal PDFFormXObject N2Appearance
		{
			get
			{
				return this.n2Appearance;
			}
			set
			{
				// No null check; a null value makes Canvas throw on its next read.
				this.n2Appearance = value;
			}
		}

		/// <summary>
		/// Gets the canvas of the appearance.
		/// </summary>
		public override PDFBasicCanvas Canvas
		{
			get
			{
				// Returns the layer's canvas, so drawing goes to the stored N2Appearance;
				// replacing it redirects later drawing.
				return this.n2Appearance.Canvas;
			}
		}
		#endregion
	}
}
