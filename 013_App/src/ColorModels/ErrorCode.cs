/*
 * Status codes where Ok is zero, StreamEnd positive and Error negative.
 */
namespace ColorModels
{
    internal enum ErrorCode : int
    {
        Ok = 0,
        StreamEnd = 1,
        Error = -1
    }
}
