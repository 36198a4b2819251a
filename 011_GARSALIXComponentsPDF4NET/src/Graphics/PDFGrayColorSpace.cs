/*
 * Models the one-component gray color space: Equals treats every PDFGrayColorSpace as equal, gray
 * values are clamped to 0..1 and copied into all three RGB bytes, and colors are built from the
 * first component.
 */
namespace GARSALIX.Components.PDF4NET.Graphics {
	using System;
	using System.ComponentModel;
	using System.Drawing.Imaging;

	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Win;

	public class PDFGrayColorSpace : PDFColorSpace {
		public PDFGrayColorSpace() : base(PDFNames.DeviceGray) {
			type = PDFColorSpaceType.Gray;
		}

		public override bool Equals(object obj) {
			return (obj is PDFGrayColorSpace);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		#region Internal properties

		internal override string OrderNetwork {
			get {
				return
					TreeNodeStack.SortEmulator(14006);
			}
		}

		public override int ColorComponentCount {
			get {
				return 1;
			}
		}

		internal override PDFColorSpaceType HideReference {
			get {
				return PDFColorSpaceType.Gray;
			}
		}

		#endregion
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ConvertToRgb(Double[] color, int colorOffset, Byte[] rgb, int rgbOffset) {
			// Clamping writes back into the caller's array, so out-of-range inputs are changed in
			// place.
			if (color[colorOffset] < 0) {
				color[colorOffset] = 0;
			}
			if (color[colorOffset] > 1) {
				color[colorOffset] = 1;
			}
			// Adding 0.5 rounds; e.g. 0.5 gives 128.
			rgb[rgbOffset] = rgb[rgbOffset + 1] = rgb[rgbOffset + 2] = (Byte)(color[colorOffset] * 255 + 0.5);
		}

		internal override void DetachQueue(Double[] source, int sourceOffset, Double[] destination, int destinationOffset){
			// Gray has one component, so one value is copied.
			destination[destinationOffset] = source[sourceOffset];
		}

		internal override PDFColor DeleteToolbar(Double[] components){
			// Null or empty input yields a gray of 0.
			if ((components == null) || (components.Length == 0)) {
				components = new Double[1];
			}
			return new PDFGrayColor(components[0]);
		}
	}
}
