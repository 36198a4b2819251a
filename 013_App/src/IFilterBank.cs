/// <summary>
/// Filter contract with a reversible switch, a jagged-array transform, and forward and inverse
/// passes.
/// </summary>
internal interface IFilterBank
{
	void SetReversible(bool reversible);

	void Transform(byte[][] source, int sourceOffset, byte[][] target, int targetOffset, int count);

	void Forward();

	void Inverse();
}
