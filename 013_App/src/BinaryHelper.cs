/*
 * Byte-prefix comparison, plus a guard that throws J2kException carrying the shared StatusHolder
 * message whenever that status is not valid.
 */
using BitMiracle.Jpeg2k;

internal static class BinaryHelper
{
    public static bool HasPrefix(byte[] data, byte[] prefix, int length)
    {
        // If either array is shorter than length, there is no match; a length of 0 matches any
        // arrays.
        if (data.Length < length || prefix.Length < length)
        {
            return false;
        }

        for (var i = 0; i < length; i++)
        {
            if (data[i] != prefix[i])
            {
                return false;
            }
        }

        return true;
    }

    public static void ThrowIfNotReady()
    {
        var status = StatusHolder.Instance.Status;
        if (!status.IsValid)
        {
            throw new J2kException(status.Message);
        }
    }
}
