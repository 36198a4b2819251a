/*
 * Result and state codes; both enums start at zero, so unset values read as Success and Idle.
 */
namespace App.Pdf.PageMerging
{
    internal enum ResultKind : int
    {
        Success = 0,
        Partial = 1,
        NeedInput = 2,
        NeedOutput = 3,
        Failure = 4
    }

    internal enum StateKind : int
    {
        Idle = 0,
        Reading = 1,
        Writing = 2,
        Done = 3
    }
}
