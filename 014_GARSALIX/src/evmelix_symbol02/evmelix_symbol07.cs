/*
 * Groups integer constants in a field-less struct, so they are compile-time values read by name
 * and no instance is needed. The short values are 16-bit codes with the high bit set, so they are
 * written as negative literals and the trailing hex note gives the raw pattern. The int values are
 * small flags, 0xFFFF masks and sums of bits.
 */
using System.Drawing.Imaging;

namespace evmelix_symbol02
{
    internal struct evmelix_symbol07
    {
        /// <summary>
        /// 0xFF53 is 65363, above the short limit of 32767, so the same 16 bits appear as 65363 -
        /// 65536 = -173; casting to ushort or masking with 0xFFFF gives 0xFF53 back.
        /// </summary>
        internal const short evmelix_symbol00 = -173; //0xFF53;
        internal const short evmelix_symbol01 = -174; //0xFF52;
        internal const short evmelix_symbol02 = -156; //0xFF64;
        internal const short evmelix_symbol03 = -157; //0xFF63;
        internal const short evmelix_symbol04 = -39; //0xFFD9;
        internal const short evmelix_symbol05 = -110; //0xFF92;
        internal const short evmelix_symbol06 = 2; //0x0002;

        internal const int ayt = 0x02;
        internal const int ayu = 0x01;
        internal const int ayv = 0x26;

        /// <summary>
        /// As an int, 0x0000ffff is 65535, which keeps all 16 low bits without turning negative.
        /// </summary>
        internal const int ayw = 0x0000ffff;
        internal const int ayx = 0x0000ffff;

        internal const short ayy = -169; //0xFF57;
        internal const short evmelix_symbol08 = -168; //0xFF58;
        internal const short evmelix_symbol09 = -161; //0xFF5F;
        internal const short evmelix_symbol001 = -160; //0xFF60;
        internal const short evmelix_symbol011 = -159; //0xFF61;
        internal const int ayz = 0x0000ffff;
        internal const short evmelix_symbol021 = -163; //0xFF5D;
        internal const short evmelix_symbol031 = -164; //0xFF5C;
        internal const short evmelix_symbol041 = 0x0001;
        internal const short evmelix_symbol051 = -162; //0xFF5E;
        internal const int aza = 0x00;
        internal const int azb = 0x01;
        internal const int azc = 0x02;
        internal const int azd = 0x08;

        internal const int aze = 0x01;
        internal const int azf = 0x04;
        internal const int azg = 0x02;
        internal const int azh = 0x10;
        internal const short evmelix_symbol061 = -175; //0xFF51;
        internal const short evmelix_symbol071 = -177; //0xFF4F;
        internal const short evmelix_symbol081 = -109; //0xFF93;
        internal const short evmelix_symbol091 = -111; //0xFF91;
        internal const short evmelix_symbol002 = 0x0006;
        internal const short evmelix_symbol012 = -112; //0xFF90;

        /// <summary>
        /// Bits 0 through 4 set: 1 + 2 + 4 + 8 + 16 = 31, or 0x1F.
        /// </summary>
        internal const int azi = 1 + (1 << 1) + (1 << 2) + (1 << 3) + (1 << 4);

        internal const int azj = (1 << 0) + (1 << 1);

        internal const int azk = (1 << 0) + (1 << 1) + (1 << 2);

        /// <summary>
        /// Bits 0 and 2 give 5, a subset of the 7 defined just above.
        /// </summary>
        internal const int azl = (1 << 0) + (1 << 2);

        internal const int azm = 0x0000;
        internal const int azn = 0x0001;
        internal const int azo = (1 << 1);
        internal const int azp = 0x00;
        internal const int evmelix_symbol022 = 0x7;
        /// <summary>
        /// This one has no hex note; its 16-bit pattern is -171 + 65536 = 65365, or 0xFF55.
        /// </summary>
        internal const short azq = -171;
    }
}
