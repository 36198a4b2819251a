using GARSALIX.Components.EvmeLix.Graphics.ColorSpaces;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace ColorSpaces
{
	/// <summary>
	/// The colour-space resource of a device colour (DeviceRGB, DeviceCMYK, DeviceGray): its PDF
	/// object and its name are the device name itself, so no resource entry is needed.
	/// </summary>
	class ColorSpaceDescriptor : ColorSpaceResource
	{
		private PDFDeviceColorSpaceType type;

		internal ColorSpaceDescriptor(PDFDeviceColorSpaceType type)
			: base(new PDFName("/" + type))
		{
			this.type = type;
			this.colorSpaceName = "/" + type;
		}

		internal PDFDeviceColorSpaceType Type
		{
			get { return this.type; }
		}
	}
}
