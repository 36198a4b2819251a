/// <summary>
/// Strategies 0 to 2, with StrategyZero as the default.
/// </summary>
internal enum Strategy
{
	StrategyZero = 0,
	StrategyOne = 1,
	StrategyTwo = 2
}
