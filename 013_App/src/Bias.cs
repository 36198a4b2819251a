/// <summary>
/// Two biases, 1 and 2; the default value 0 has no name.
/// </summary>
internal enum Bias
{
	BiasOne = 1,
	BiasTwo = 2
}
