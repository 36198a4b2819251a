namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents a base class for rendering quiet zones.
    /// </summary>
    public class PDFBarcodeQuietZones
    {
#region private fields
        /// <summary>
        /// Specifies the left quiet zone width.
        /// </summary>
        private double left = 0;
        /// <summary>
        /// Specifies the right quiet zone width.
        /// </summary>
        protected double right = 0;
        /// <summary>
        /// Specifies the top quiet zone width.
        /// </summary>
        protected double top = 0;
        /// <summary>
        /// Specifies the bottom quiet zone width.
        /// </summary>
        protected double bottom = 0;
#endregion        

#region public properties      			
        /// <summary>
        /// Gets or sets the left quiet zone width.
        /// </summary>
        public double Left
		{
			// None of these setters check the value, so zero or negative widths are stored as
			// given.
			get
			{
                // The derived barcode reads this width through DeleteAction.
                return this.left;
			}
			set
			{
                this.left = value;
			}
        }

		/// <summary>
        /// Gets or sets the right quiet zone width.
        /// </summary>
        public double Right
		{
			get
			{
                // The derived barcode reads this width through SaveAssembly.
                return this.right;
			}
			set
			{
                this.right = value;
			}
        }
		
		/// <summary>
        /// Gets or sets the top quiet zone width.
        /// </summary>
        public double Top
		{
			get
			{
                // The derived barcode reads this width through PublishPage.
                return this.top;
			}
			set
			{
                this.top = value;
			}
        }
		
		/// <summary>
        /// Gets or sets the bottom quiet zone width.
        /// </summary>
        public double Bottom
		{
			get
			{
                // The derived barcode reads this width through DisposePath.
                return this.bottom;
			}
			set
			{
                this.bottom = value;
			}
		}
#endregion        
    }
}
