using System;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Holds the assembly version strings.
	/// </summary>
	internal class DomainTree
	{
		/// <summary>
		/// The three strings are kept as separate constants, so a version bump has to change each
		/// one.
		/// </summary>
		private const string shortVersion = "13.1.3";
		internal const string managerMap = "13.1.3.1";
		internal const string messageCount = "13.1.3";

		public DomainTree()
		{
		}
	}

	/// <summary>
	/// Marks the assembly with an information string.
	/// </summary>
	internal class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute(string str)
		{
		}
	}
}
