namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Predefined page size standard paper sizes
	/// </summary>
	public enum PageSize
	{
		/// <summary>
		/// ISO A0
		/// </summary>
		A0 = 0,

		/// <summary>
		/// ISO A1
		/// </summary>
		A1 = 1,

		/// <summary>
		/// ISO A2
		/// </summary>
		A2 = 2,

		/// <summary>
		/// ISO A3
		/// </summary>
		A3 = 3,

		/// <summary>
		/// ISO A4
		/// </summary>
		A4 = 4,

		/// <summary>
		/// ISO A5
		/// </summary>
		A5 = 5,

		/// <summary>
		/// ISO B4
		/// </summary>
		B4 = 6,

		/// <summary>
		/// ISO B5
		/// </summary>
		B5 = 7,

		/// <summary>
		/// Letter (8 ½" x 11")
		/// </summary>
		Letter = 8,

		/// <summary>
		/// Legal (8 ½" x 14")
		/// </summary>
		Legal = 9,

		/// <summary>
		/// Tabloid (11" x 17")
		/// </summary>
		Tabloid = 10,

		/// <summary>
		/// Ledger (17" x 11")
		/// </summary>
		Ledger = 11,

		/// <summary>
		/// Statement (5 ½" x 8 ½")
		/// </summary>
		Statement = 12,

		/// <summary>
		/// Executive (7 ½" x 10")
		/// </summary>
		Executive = 13,

		/// <summary>
		/// Folio (8 ½" x 13")
		/// </summary>
		Folio = 14,

		/// <summary>
		/// Quarto (8 ½" x 11")
		/// </summary>
		Quarto = 15,

		/// <summary>
		/// 10" x 14"
		/// </summary>
		Size10x14 = 16
	}
}
