/// <summary>
/// Seven tiers numbered 0 through 6, with Tier0 as the default.
/// </summary>
internal enum Tier
{
	Tier0 = 0,
	Tier1 = 1,
	Tier2 = 2,
	Tier3 = 3,
	Tier4 = 4,
	Tier5 = 5,
	Tier6 = 6
}
