/*
 * Static holder of int constants; each is a const, so its value is compiled into every place that
 * reads it.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
namespace GARSALIX.Components.PDF4NET.Win
{
	static class ContextFactory
	{
		
		
		internal const int currentSession = 15;
		/// <summary>
		/// Equal to currentSession, since both are 15, so a comparison against either matches the
		/// same value.
		/// </summary>
		internal const int valuesDisposed = 15;
		internal const int urlDisposed = 0;
		internal const int messageInitialized = 1;
		internal const int nextNames = 2;
		internal const int wrapperLength = -2;
		internal const int urlCache = -3;
		internal const int variableHeader = -5;
		internal const int sessionID = 16384;
		internal const int nameCount = 1024;
	}
}
