/*
 * Keeps a table from PDF name strings to shared PDFCosName objects and returns those objects by
 * key. ReduceFunction fills one part of the table, the keys from "TU" through "Zoom", by storing
 * each static member under a key spelled exactly like the member. GetMatchingName reads the table.
 * For any key that is not in it, GetMatchingName builds a fresh name object instead. So every
 * string yields a usable name, but only listed keys reuse a single instance.
 */
namespace GARSALIX.Components.PDF4NET.Core
{
    using global::System;
    using global::System.Collections.Generic;
    using global::GARSALIX.Components.PDF4NET.Core.Cos;
    
    
    /// <summary>
    /// Wrapper for the commonly used PDF Keys (strings) for increased efficiency
    /// </summary>
    public partial class PDFNames
    {

        #region Methods Implementation

        /// <summary>
        /// Stores whatever each static member holds at the moment this method runs, so it must run
        /// after those members are assigned. A member assigned later does not update the entry
        /// stored here. GetMatchingName matches against these exact key strings.
        /// </summary>
        private static void ReduceFunction()
        {
            lastHandler["TU"] = TU;
            lastHandler["TwoColumnLeft"] = TwoColumnLeft;
            lastHandler["TwoColumnRight"] = TwoColumnRight;
            lastHandler["TwoPageLeft"] = TwoPageLeft;
            lastHandler["TwoPageRight"] = TwoPageRight;
            lastHandler["Tx"] = Tx;
            lastHandler["Type"] = Type;
            lastHandler["Type0"] = Type0;
            lastHandler["Type1"] = Type1;
            lastHandler["Type3"] = Type3;
            lastHandler["U"] = U;
            lastHandler["U3D"] = U3D;
            lastHandler["U3DPath"] = U3DPath;
            lastHandler["UF"] = UF;
            lastHandler["UHC"] = UHC;
            lastHandler["Underline"] = Underline;
            lastHandler["UR"] = UR;
            lastHandler["UR3"] = UR3;
            lastHandler["URI"] = URI;
            lastHandler["URL"] = URL;
            lastHandler["Usage"] = Usage;
            lastHandler["UseAttachments"] = UseAttachments;
            lastHandler["UseNone"] = UseNone;
            lastHandler["UseOC"] = UseOC;
            lastHandler["UseOutlines"] = UseOutlines;
            lastHandler["User"] = User;
            lastHandler["UserProperties"] = UserProperties;
            lastHandler["UserUnit"] = UserUnit;
            lastHandler["UseThumbs"] = UseThumbs;
            lastHandler["V"] = V;
            lastHandler["V2"] = V2;
            lastHandler["VA"] = VA;
            lastHandler["VAlign"] = VAlign;
            lastHandler["Version"] = Version;
            lastHandler["Vertices"] = Vertices;
            lastHandler["Video"] = Video;
            lastHandler["View"] = View;
            lastHandler["Views"] = Views;
            lastHandler["ViewArea"] = ViewArea;
            lastHandler["ViewClip"] = ViewClip;
            lastHandler["ViewerPreferences"] = ViewerPreferences;
            lastHandler["ViewState"] = ViewState;
            lastHandler["VisiblePages"] = VisiblePages;
            lastHandler["VOffset"] = VOffset;
            lastHandler["W"] = W;
            lastHandler["W2"] = W2;
            lastHandler["Warichu"] = Warichu;
            lastHandler["WC"] = WC;
            lastHandler["Widget"] = Widget;
            lastHandler["Width"] = Width;
            lastHandler["Widths"] = Widths;
            lastHandler["Win"] = Win;
            lastHandler["WinAnsiEncoding"] = WinAnsiEncoding;
            lastHandler["Window"] = Window;
            lastHandler["Windowed"] = Windowed;
            lastHandler["Wipe"] = Wipe;
            lastHandler["WhitePoint"] = WhitePoint;
            lastHandler["WP"] = WP;
            lastHandler["WS"] = WS;
            lastHandler["X"] = X;
            lastHandler["XA"] = XA;
            lastHandler["XD"] = XD;
            lastHandler["XFA"] = XFA;
            lastHandler["XHeight"] = XHeight;
            lastHandler["XML"] = XML;
            lastHandler["XN"] = XN;
            lastHandler["XObject"] = XObject;
            lastHandler["XStep"] = XStep;
            lastHandler["XRef"] = XRef;
            lastHandler["XRefStm"] = XRefStm;
            lastHandler["XYZ"] = XYZ;
            lastHandler["YStep"] = YStep;
            lastHandler["ZaDb"] = ZaDb;
            lastHandler["ZapfDingbats"] = ZapfDingbats;
            lastHandler["Zoom"] = Zoom;
        }

        /// <summary>
        /// Looks at the matching name.
        /// </summary>
        /// <param name="inputKey">The input key.</param>
        /// <returns>
        /// The matched name.
        /// </returns>
        public static PDFCosName GetMatchingName(string inputKey)
        {
            // Checking the key first lets a listed name return its stored object. For example,
            // "Zoom" returns the entry set above, while a key with no entry falls through to the
            // fallback below.
            if (lastHandler.ContainsKey(inputKey))
            {
                return lastHandler[inputKey];
            }

            // Unknown keys are not added to the table, so two calls with the same unknown string
            // return two distinct PDFCosName objects.
            return new PDFCosName(inputKey);
        }

        #endregion
    }
}
