using System.IO;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1
{
    /// <summary>
    /// Represents the Set ASN.1 DER object
    /// </summary>
    public class Asn1Set : Asn1Sequence
    {
        internal Asn1Set()
        {
            tag = Asn1Tag.Set;
        }

        /// <summary>
        /// Writes exactly as a sequence does, with the set tag plus the constructed bit.
        /// </summary>
        internal override void ResolveDisk(Stream output)
        {
            base.ResolveDisk(output);
        }
    }
}
