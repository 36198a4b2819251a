namespace GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1
{
    /// <summary>ASN.1 universal tag numbers used by this library.</summary>
    public enum Asn1Tag
    {
        Boolean = 1,
        Integer = 2,
        BitString = 3,
        OctetString = 4,
        Null = 5,
        ObjectIdentifier = 6,
        Utf8String = 12,
        Sequence = 16,
        Set = 17,
        PrintableString = 19,
        IA5String = 22,
        UtcTime = 23
    }
}
