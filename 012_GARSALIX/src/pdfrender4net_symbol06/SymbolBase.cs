/*
 * Declares an abstract contract for subclasses to fill in: ten integer getters and one flag
 * getter, a check over a kind and two integers, and two operations that each take three data
 * objects with offset and step, the first two also with a count, plus three shared state
 * constants.
 */
namespace pdfrender4net_symbol06
{
    internal abstract class SymbolBase
    {
        internal abstract int GetFirstValue();

        internal abstract int GetSecondValue();

        internal abstract int GetThirdValue();

        internal abstract bool GetFlag();

        internal abstract int GetFourthValue();

        internal abstract int GetFifthValue();

        internal abstract int GetSixthValue();

        internal abstract int GetSeventhValue();

        internal abstract int GetEighthValue();

        internal abstract int GetNinthValue();

        internal abstract int GetTenthValue();

        internal abstract bool Check(int kind, int first, int second);

        internal abstract void Apply(object firstData, int firstOffset, int firstStep, int firstCount, object secondData, int secondOffset, int secondStep, int secondCount, object thirdData, int thirdOffset, int thirdStep);

        /// <summary>
        /// ApplyAlternate takes the same eleven arguments, in the same order, as Apply.
        /// </summary>
        internal abstract void ApplyAlternate(object firstData, int firstOffset, int firstStep, int firstCount, object secondData, int secondOffset, int secondStep, int secondCount, object thirdData, int thirdOffset, int thirdStep);

        /// <summary>
        /// The state values run down from StateStart (2) through StateMiddle (1) to StateEnd (0).
        /// </summary>
        internal static readonly int StateStart = 2;

        internal static readonly int StateMiddle = 1;

        internal static readonly int StateEnd = 0;
    }
}
