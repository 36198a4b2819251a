/*
 * Models an ICCBased color space by delegating to an alternate device or Lab space. The
 * constructor reads the stream dictionary at element 1 of the definition array. It takes
 * /Alternate when present, or else picks DeviceGray, DeviceRGB or DeviceCMYK from /N. Component
 * count and device type come from that alternate, and GetColorFromComponents builds a color in the
 * alternate's model.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDFEngine.PDFObjects;
using App.Primitives;
using ColorModels;
using PdfGrayColors;

namespace ColorSpaces
{
    class IccBasedColorSpace : PdfAppearance.ColorSpace
    {
        PdfAppearance.ColorSpace _alternate;

        public IccBasedColorSpace(string name)
            : this(name, null)
        {

        }

        public IccBasedColorSpace(string name, PDFObject obj)
            : base(name, obj)
        {
            PDFArray Colorarray = obj as PDFArray;
            if (Colorarray == null)
            {
                // Without an object there is no /N, so DeviceRGB applies.
                _alternate = new ColorSpaces.DeviceColorSpace("/DeviceRGB");
                return;
            }
            PDFCosObject ref_target = Colorarray[1] as PDFCosObject;

            // An explicit /Alternate takes precedence over /N and is resolved through
            // ColorSpace.Create with an empty name.
            if (ref_target.Dictionary["/Alternate"] != null)
            {
                _alternate = PdfAppearance.ColorSpace.Create("", ref_target.Dictionary["/Alternate"]);
            }
            else
            {
                // /N defaults to 3 when absent, which selects DeviceRGB below; for example, /N 4
                // selects DeviceCMYK.
                int N = ref_target.Dictionary.GetInt("/N", 3);

                switch (N)
                {
                    // Any other /N value leaves _alternate unset.
                    default:
                        break;
                    case 1:
                        _alternate = new ColorSpaces.DeviceColorSpace("/DeviceGray");
                        break;
                    case 3:
                        _alternate = new ColorSpaces.DeviceColorSpace("/DeviceRGB");
                        break;
                    case 4:
                        _alternate = new ColorSpaces.DeviceColorSpace("/DeviceCMYK");
                        break;
                }
            }
        }

        internal override int ColorComponentCount
        {
            get { return _alternate.ColorComponentCount; }
        }

        internal PdfAppearance.ColorSpace AlternateColorSpace
        {
            get { return _alternate; }
        }

        public override string DeviceColorSpace
        {
            get { return _alternate.Type; }
        }

        public override ColorCore.ColorSpace GetColorFromComponents(double[] data)
        {
            ColorCore.ColorSpace retValue = null;

            // An unset alternate gives an empty type, so no branch below matches and the result is
            // black.
            string ColorSpane = _alternate != null? _alternate.Type: "";

            // RGB is matched by substring, while the other types must match exactly, and each
            // branch also requires the array length to equal that model's component count.
            if (ColorSpane.IndexOf("/DeviceRGB") != -1 && data.Length == 3)
            {
                retValue = new RgbColor(data[0], data[1], data[2]);
            }
            if (ColorSpane == "/DeviceCMYK" && data.Length == 4)
            {
                retValue = new CmykColor(data[0], data[1], data[2], data[3]);
            }
            if (ColorSpane == "/DeviceGray" && data.Length == 1)
            {
                retValue = new GrayColor(data[0]);
            }
            // Lab colors are built by the alternate itself rather than here.
            if (ColorSpane == "/Lab" && data.Length == 3)
            {
                retValue = _alternate.GetColorFromComponents(data);
            }
            // Mismatched lengths end here as black, for example two components against DeviceRGB.
            if (retValue == null)
            {
                retValue = new RgbColor(0, 0, 0);
            }
            return retValue;
        }
    }
}
