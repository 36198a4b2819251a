/*
 * A device colour with a tint, starting at 1, that the setter clamps into 0 to 1; for example, 1.5
 * becomes 1.
 */
using PdfColorSpaces;
using PdfGraphicStates;

namespace PdfLayers
{
	internal class Separation : DeviceBase
	{
		float tint = 1;
		public Separation (ColorSpace colorSpace) : base (colorSpace)
		{}

		public float Tint
		{
			get { return tint; }
			set {
				tint = value;
				if (tint < 0)
					tint = 0;
				if (tint > 1)
					tint = 1;
			}
		}
	}
}
