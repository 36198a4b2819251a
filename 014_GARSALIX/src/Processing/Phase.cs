/*
 * Six stages, numbered 0 to 5 in declared order.
 */
namespace Processing
{
    internal enum Phase
    {
        Stage0,
        Stage1,
        Stage2,
        Stage3,
        Stage4,
        Stage5
    }
}
