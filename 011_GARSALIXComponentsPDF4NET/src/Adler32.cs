/// <summary>
/// Computes an Adler-32 checksum over len bytes of buf starting at off, continuing from a previous
/// checksum passed as adler; a null buffer returns 1.
/// </summary>
internal sealed class Adler32
{
    /// <summary>
    /// Largest prime below 65536; both running sums are reduced modulo this value.
    /// </summary>
    private const int BASE = 65521;
    private const int NMAX = 5552;

    internal long ComputeChecksum(long adler, byte[] buf, int off, int len)
    {
        if (buf == null)
            return 1;

        // Low 16 bits hold the byte sum s1 and high 16 bits the sum of sums s2; adler 1 gives
        // s1=1, s2=0.
        long s1 = adler & 0xffff;
        long s2 = (adler >> 16) & 0xffff;

        while(len > 0)
        {
            // Bytes are summed in blocks of at most NMAX before both sums are reduced.
            int n = len < NMAX ? len : NMAX;
            len-=n;

            while(n>=16)
            {
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                s1+=buf[off++]&0xff; s2+=s1;
                n-=16;
            }
            while(n!=0)
            {
                s1+=buf[off++]&0xff; s2+=s1;
                n--;
            }

            s1 %=BASE;
            s2 %=BASE;
        }

        // Packs s2 above s1, e.g. s1=5, s2=7 gives 0x70005.
        return (s2 << 16) | s1;
    }

}
