/*
 * Off is 0, so a zero value means Off; On is 1.
 */
namespace Processing
{
    internal enum Switch
    {
        Off,
        On
    }
}
