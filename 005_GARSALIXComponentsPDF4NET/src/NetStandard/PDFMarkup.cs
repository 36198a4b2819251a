/*
 * Internal enumerations and constants that hold no state and call no code, so only their numeric
 * values matter. OpenType feature tags are stored as packed 32-bit integers. Beside them sit a
 * handful of named integer constants, two two-member enums, a five-member enum, a bit-flag enum
 * and a 24-member enum whose values follow declaration order.
 */
using System;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Each value packs the four lowercase tag characters in big-endian order, one ASCII byte each.
    /// For Kern that is 'k' 107×16777216 + 'e' 101×65536 + 'r' 114×256 + 'n' 110 = 1801810542.
    /// Every first character is below 0x80, so every value fits in a positive int, and the largest,
    /// Zero, is 2053468783. A new member needs the same packing for its number to match its name.
    /// </summary>
    internal enum OpenTypeFeatureTag
    {
        Aalt = 1633774708,
        Abvf = 1633842790,
        Abvm = 1633842797,
        Abvs = 1633842803,
        Afrc = 1634103907,
        Akhn = 1634429038,
        Blwf = 1651275622,
        Blwm = 1651275629,
        Blws = 1651275635,
        Calt = 1667329140,
        Case = 1667330917,
        Ccmp = 1667460464,
        Cfar = 1667654002,
        Cjct = 1667916660,
        Clig = 1668049255,
        Cpct = 1668309876,
        Cpsp = 1668313968,
        Cswh = 1668511592,
        Curs = 1668641395,
        /// <summary>
        /// Digits pack as their ASCII codes, not as numbers. Cv01 ends in byte 49 ('1'), and Cv09
        /// to Cv10 steps by 247, not 1, because the last two bytes change from '0','9' to '1','0'.
        /// </summary>
        Cv01 = 1668689969,
        Cv02 = 1668689970,
        Cv03 = 1668689971,
        Cv04 = 1668689972,
        Cv05 = 1668689973,
        Cv06 = 1668689974,
        Cv07 = 1668689975,
        Cv08 = 1668689976,
        Cv09 = 1668689977,
        Cv10 = 1668690224,
        Cv11 = 1668690225,
        Cv12 = 1668690226,
        Cv13 = 1668690227,
        Cv14 = 1668690228,
        Cv15 = 1668690229,
        Cv16 = 1668690230,
        Cv17 = 1668690231,
        Cv18 = 1668690232,
        Cv19 = 1668690233,
        Cv20 = 1668690480,
        Cv21 = 1668690481,
        Cv22 = 1668690482,
        Cv23 = 1668690483,
        Cv24 = 1668690484,
        Cv25 = 1668690485,
        Cv26 = 1668690486,
        Cv27 = 1668690487,
        Cv28 = 1668690488,
        Cv29 = 1668690489,
        Cv30 = 1668690736,
        Cv31 = 1668690737,
        Cv32 = 1668690738,
        Cv33 = 1668690739,
        Cv34 = 1668690740,
        Cv35 = 1668690741,
        Cv36 = 1668690742,
        Cv37 = 1668690743,
        Cv38 = 1668690744,
        Cv39 = 1668690745,
        Cv40 = 1668690992,
        Cv41 = 1668690993,
        Cv42 = 1668690994,
        Cv43 = 1668690995,
        Cv44 = 1668690996,
        Cv45 = 1668690997,
        Cv46 = 1668690998,
        Cv47 = 1668690999,
        Cv48 = 1668691000,
        Cv49 = 1668691001,
        Cv50 = 1668691248,
        Cv51 = 1668691249,
        Cv52 = 1668691250,
        Cv53 = 1668691251,
        Cv54 = 1668691252,
        Cv55 = 1668691253,
        Cv56 = 1668691254,
        Cv57 = 1668691255,
        Cv58 = 1668691256,
        Cv59 = 1668691257,
        Cv60 = 1668691504,
        Cv61 = 1668691505,
        Cv62 = 1668691506,
        Cv63 = 1668691507,
        Cv64 = 1668691508,
        Cv65 = 1668691509,
        Cv66 = 1668691510,
        Cv67 = 1668691511,
        Cv68 = 1668691512,
        Cv69 = 1668691513,
        Cv70 = 1668691760,
        Cv71 = 1668691761,
        Cv72 = 1668691762,
        Cv73 = 1668691763,
        Cv74 = 1668691764,
        Cv75 = 1668691765,
        Cv76 = 1668691766,
        Cv77 = 1668691767,
        Cv78 = 1668691768,
        Cv79 = 1668691769,
        Cv80 = 1668692016,
        Cv81 = 1668692017,
        Cv82 = 1668692018,
        Cv83 = 1668692019,
        Cv84 = 1668692020,
        Cv85 = 1668692021,
        Cv86 = 1668692022,
        Cv87 = 1668692023,
        Cv88 = 1668692024,
        Cv89 = 1668692025,
        Cv90 = 1668692272,
        Cv91 = 1668692273,
        Cv92 = 1668692274,
        Cv93 = 1668692275,
        Cv94 = 1668692276,
        Cv95 = 1668692277,
        Cv96 = 1668692278,
        Cv97 = 1668692279,
        Cv98 = 1668692280,
        Cv99 = 1668692281,
        /// <summary>
        /// Values are given explicitly, so declaration order has no effect. C2pc and C2sc come
        /// after Cv99 in the list, yet their values are lower because '2' (50) is below 'v' (118).
        /// </summary>
        C2pc = 1664249955,
        C2sc = 1664250723,
        Dist = 1684632436,
        Dlig = 1684826471,
        Dnom = 1684959085,
        Dtls = 1685351539,
        Expt = 1702391924,
        Falt = 1717660788,
        Fin2 = 1718185522,
        Fin3 = 1718185523,
        Fina = 1718185569,
        Flac = 1718378851,
        Frac = 1718772067,
        Fwid = 1719101796,
        Half = 1751215206,
        Haln = 1751215214,
        Halt = 1751215220,
        Hist = 1751741300,
        Hkna = 1751871073,
        Hlig = 1751935335,
        Hngl = 1752065900,
        Hojo = 1752132207,
        Hwid = 1752656228,
        Init = 1768843636,
        Isol = 1769172844,
        Ital = 1769234796,
        Jalt = 1784769652,
        Jp78 = 1785739064,
        Jp83 = 1785739315,
        Jp90 = 1785739568,
        /// <summary>
        /// Jp04 is listed after Jp90 but has the smallest value of the four Jp members, since its
        /// third byte '0' (48) is below '7', '8' and '9'.
        /// </summary>
        Jp04 = 1785737268,
        Kern = 1801810542,
        Lfbd = 1818649188,
        Liga = 1818847073,
        Ljmo = 1818914159,
        Lnum = 1819178349,
        Locl = 1819239276,
        Ltra = 1819570785,
        Ltrm = 1819570797,
        Mark = 1835102827,
        Med2 = 1835361330,
        Medi = 1835361385,
        Mgrk = 1835496043,
        Mkmk = 1835756907,
        Mset = 1836279156,
        Nalt = 1851878516,
        Nlck = 1852597099,
        Nukt = 1853188980,
        Numr = 1853189490,
        Onum = 1869509997,
        Opbd = 1869636196,
        Ordn = 1869767790,
        Ornm = 1869770349,
        Palt = 1885432948,
        Pcap = 1885561200,
        Pkna = 1886088801,
        Pnum = 1886287213,
        Pref = 1886545254,
        Pres = 1886545267,
        Pstf = 1886614630,
        Psts = 1886614643,
        Pwid = 1886873956,
        Qwid = 1903651172,
        Rand = 1918987876,
        Rclt = 1919118452,
        Rkrf = 1919644262,
        Rlig = 1919707495,
        Rphf = 1919969382,
        Rtbd = 1920229988,
        Rtla = 1920232545,
        Rtlm = 1920232557,
        Ruby = 1920295545,
        Rvrn = 1920365166,
        Salt = 1935764596,
        Sinf = 1936289382,
        Size = 1936292453,
        Smcp = 1936548720,
        Smpl = 1936552044,
        Ss01 = 1936928817,
        Ss02 = 1936928818,
        Ss03 = 1936928819,
        Ss04 = 1936928820,
        Ss05 = 1936928821,
        Ss06 = 1936928822,
        Ss07 = 1936928823,
        Ss08 = 1936928824,
        Ss09 = 1936928825,
        Ss10 = 1936929072,
        Ss11 = 1936929073,
        Ss12 = 1936929074,
        Ss13 = 1936929075,
        Ss14 = 1936929076,
        Ss15 = 1936929077,
        Ss16 = 1936929078,
        Ss17 = 1936929079,
        Ss18 = 1936929080,
        Ss19 = 1936929081,
        Ss20 = 1936929328,
        Ssty = 1936946297,
        Stch = 1937007464,
        Subs = 1937072755,
        Sups = 1937076339,
        Swsh = 1937208168,
        Titl = 1953068140,
        Tjmo = 1953131887,
        Tnam = 1953390957,
        Tnum = 1953396077,
        Trad = 1953653092,
        Twid = 1953982820,
        Unic = 1970170211,
        Valt = 1986096244,
        Vatu = 1986098293,
        Vert = 1986359924,
        Vhal = 1986552172,
        Vjmo = 1986686319,
        Vkna = 1986752097,
        Vkrn = 1986753134,
        Vpal = 1987076460,
        Vrt2 = 1987212338,
        Vrtr = 1987212402,
        Zero = 2053468783,
    }

    /// <summary>
    /// These are compile-time constants, so each use receives the literal value, and changing one
    /// here changes every place it is read.
    /// </summary>
    internal static class InternalConstants
    {
        internal const int Fifteen = 15;
        /// <summary>
        /// Fifteen and FifteenAlternate have the same value, 15, but are separate names.
        /// </summary>
        internal const int FifteenAlternate = 15;
        internal const int Zero = 0;
        internal const int One = 1;
        internal const int Two = 2;
        internal const int MinusTwo = -2;
        internal const int MinusThree = -3;
        internal const int MinusFive = -5;
        /// <summary>
        /// 16384 is 1 &lt;&lt; 14, and Bit10 below is 1024, which is 1 &lt;&lt; 10.
        /// </summary>
        internal const int Bit14 = 16384;
        internal const int Bit10 = 1024;
    }

    /// <summary>
    /// Without explicit values, First is 0 and Second is 1, so default(TwoValueKindA) is First.
    /// </summary>
    internal enum TwoValueKindA
    {
        First,

        Second,
    }

    /// <summary>
    /// Same numbers as TwoValueKindA, but a distinct type, so converting between the two needs a
    /// cast through int.
    /// </summary>
    internal enum TwoValueKindB
    {
        First,

        Second,
    }

    /// <summary>
    /// Members take 0 to 4 in declaration order, so reordering or inserting members changes their
    /// numbers.
    /// </summary>
    internal enum FiveValueKind
    {
        First,

        Second,

        Third,

        Fourth,

        Fifth,
    }

    /// <summary>
    /// The Flags attribute makes ToString list the set members. For example, Flag1 | Flag4 is 5 and
    /// prints as "Flag1, Flag4".
    /// </summary>
    [Flags]
    internal enum FlagSet
    {
        /// <summary>
        /// None is 0, the default of an unset value, and HasFlag(None) returns true for any value.
        /// </summary>
        None = 0,

        Flag1 = 1,

        Flag2 = 2,

        Flag4 = 4,

        Flag8 = 8,

        Flag16 = 16,

        /// <summary>
        /// All is 31, which is 1 + 2 + 4 + 8 + 16, the OR of the five single bits. A new bit falls
        /// outside All unless its value is added here.
        /// </summary>
        All = 31,
    }

    /// <summary>
    /// Members Kind0 to Kind23 take the implicit values 0 to 23, so each number equals its suffix,
    /// and inserting a member shifts every later value by one.
    /// </summary>
    internal enum IndexedKind
    {
        Kind0,

        Kind1,

        Kind2,

        Kind3,

        Kind4,

        Kind5,

        Kind6,

        Kind7,

        Kind8,

        Kind9,

        Kind10,

        Kind11,

        Kind12,

        Kind13,

        Kind14,

        Kind15,

        Kind16,

        Kind17,

        Kind18,

        Kind19,

        Kind20,

        Kind21,

        Kind22,

        Kind23,
    }
}
