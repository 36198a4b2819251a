/// <summary>
/// Named integer codes. Table3Alt and Table4Alt repeat 3 and 4, so Enum.ToString may give either
/// name for those values, and Table8 sits among the large codes.
/// </summary>
internal enum CodeTable
{
	Table1 = 1,
	Table2 = 2,
	Table3 = 3,
	Table3Alt = 3,
	Table4 = 4,
	Table4Alt = 4,
	Table5 = 5,
	Table6 = 6,
	Table7 = 7,
	Table32766 = 32766,
	Table32771 = 32771,
	Table32773 = 32773,
	Table32809 = 32809,
	Table32895 = 32895,
	Table32896 = 32896,
	Table32897 = 32897,
	Table32898 = 32898,
	Table32908 = 32908,
	Table32909 = 32909,
	Table32946 = 32946,
	Table8 = 8,
	Table32947 = 32947,
	Table34661 = 34661,
	Table34676 = 34676,
	Table34677 = 34677,
	Table34712 = 34712
}
